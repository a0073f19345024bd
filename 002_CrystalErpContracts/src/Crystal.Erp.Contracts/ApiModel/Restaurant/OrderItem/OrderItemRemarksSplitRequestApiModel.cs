/*
 * Holds one split piece: a quantity, an item guid and remark text.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

/// <summary>
/// The constructor takes quantity, guid, then remarks, which differs from the property order.
/// </summary>
public class OrderItemRemarksSplitRequestApiModel(decimal quantity, string itemGuid, string remarks)
{
    public decimal Quantity { get; set; } = quantity;
    public string Remarks { get; set; } = remarks;
    public string ItemGuid { get; set; } = itemGuid;
}
