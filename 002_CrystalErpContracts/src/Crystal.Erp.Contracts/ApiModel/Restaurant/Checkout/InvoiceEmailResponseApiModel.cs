/*
 * Returns an invoice id together with the customer name, which may be null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;

public class InvoiceEmailResponseApiModel
{
    public long InvoiceId { get; set; }
    public string? CustomerName { get; set; }
}
