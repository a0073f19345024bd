/*
 * Pairs a payment method name with the decimal amount paid through it.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class InvoicePaymentResponseApiModel
{
    public string PaymentMethod { get; set; }
    public decimal Amount { get; set; }
}
