/*
 * One order line in a customer statement. Quantity is an int here, unlike the decimal quantities
 * elsewhere, so fractional quantities cannot be carried.
 */
using System.Text.Unicode;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomerStatement;

public class RestaurantCustomersStatementOrderItemResponseApiModel
{
    public long OrderItemId { get; set; }
    public int Quantity { get; set; }
    public decimal Rate { get; set; }
    public string? MenuItemName { get; set; }
    public decimal Amount { get; set; }
}
