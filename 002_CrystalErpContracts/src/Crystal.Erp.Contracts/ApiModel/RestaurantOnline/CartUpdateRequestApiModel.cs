/*
 * Carries only a new quantity as a long. Nothing here limits it to positive values.
 */
namespace Crystal.Erp.Contracts.ApiModel.RestaurantOnline;

public class CartUpdateRequestApiModel
{
    public long Quantity { get; set; }
}
