/*
 * One line of a restaurant invoice: item, section, quantity, rate and amount, as given by the
 * server.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class RestaurantInvoiceItemResponseApiModel
{
    public string ItemName { get; set; }
    public string Section { get; set; }
    public decimal Quantity { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
}
