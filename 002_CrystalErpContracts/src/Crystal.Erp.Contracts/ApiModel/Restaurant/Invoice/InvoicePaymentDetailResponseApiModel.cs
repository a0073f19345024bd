/*
 * Describes one payment line of an invoice, keyed by Id and BillNo, with tendered, returned and
 * refunded amounts held as decimal, which stores base-ten fractions exactly.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class InvoicePaymentDetailResponseApiModel
{
    public long Id { get; set; }
    public long BillNo { get; set; }
    public string PaymentMethodName { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public string Type { get; set; }
    public string TransactionNo { get; set; }
    public decimal RefundAmount { get; set; }
}
