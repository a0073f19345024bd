/*
 * Cancellation request pairing an order id with remarks; the property names stay lowercase as
 * written.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class OrderCancelRequestApiModel
{
    public long orderId { get; set; }
    public string remarks { get; set; }
}
