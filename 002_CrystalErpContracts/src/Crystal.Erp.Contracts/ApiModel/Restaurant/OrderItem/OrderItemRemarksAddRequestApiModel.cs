/*
 * Carries the remark text to add to an order item.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemRemarksAddRequestApiModel
{
    public string Remarks { get; set; }
}
