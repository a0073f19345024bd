/*
 * Names a branch menu item and a branch for adding to a cart.
 */
namespace Crystal.Erp.Contracts.ApiModel.RestaurantOnline;

public class CartCreateRequestApiModel
{
    public long BranchMenuItemId { get; set; }
    public long BranchId { get; set; }
}
