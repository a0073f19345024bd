/*
 * Pairs an order item id with its remark text.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemRemarksResponseApiModel
{
    public long Id { get; set; }
    public string Remarks { get; set; }
}
