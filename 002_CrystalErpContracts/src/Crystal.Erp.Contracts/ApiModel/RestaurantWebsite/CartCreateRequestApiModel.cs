/*
 * Names a branch menu item to add to a cart, together with its branch.
 */
namespace Crystal.Erp.Contracts.ApiModel.RestaurantWebsite
{
    public class CartCreateRequestApiModel
    {
        public long BranchMenuItemId { get; set; }
        public long BranchId { get; set; }
    }
}
