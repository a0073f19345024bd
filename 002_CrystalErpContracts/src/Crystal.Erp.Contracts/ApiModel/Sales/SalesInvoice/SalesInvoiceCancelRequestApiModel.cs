/*
 * Asks to cancel one sales invoice by id and names its refund type.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.SalesInvoice;

public class SalesInvoiceCancelRequestApiModel
{
    public long InvoiceId { get; set; }
    public string RefundType { get; set; }
}
