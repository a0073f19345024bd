/*
 * Has the same two members as InvoiceEmailResponseApiModel: an invoice id and an optional customer
 * name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;

public class InvoiceSmsResponseRequestApiModel
{
    public long InvoiceId { get; set; }
    public string? CustomerName { get; set; }
}
