/*
 * Gives a cancel reason id and whether the recipe was consumed.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemCancelRequestApiModel
{
    public long CancelReasonId { get; set; }
    public bool RecipeConsumed { get; set; }
}
