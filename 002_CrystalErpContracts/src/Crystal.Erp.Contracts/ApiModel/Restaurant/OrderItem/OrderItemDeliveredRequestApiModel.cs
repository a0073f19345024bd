/*
 * Identifies an order item by string guid, with a user id, for a delivered update.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemDeliveredRequestApiModel
{
    public string Guid { get; set; }
    public long UserId { get; set; }
}
