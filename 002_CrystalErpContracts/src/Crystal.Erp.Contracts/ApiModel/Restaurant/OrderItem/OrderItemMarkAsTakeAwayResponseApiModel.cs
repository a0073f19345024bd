/*
 * Pairs an item id with its delivery type string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemMarkAsTakeAwayResponseApiModel
{
    public long Id { get; set; }
    public string DeliveryType { get; set; }
}
