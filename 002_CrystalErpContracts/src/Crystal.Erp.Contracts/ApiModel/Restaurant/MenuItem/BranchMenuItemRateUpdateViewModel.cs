/*
 * Carries a rate for a branch menu item, identified alongside its branch.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem
{
    public class BranchMenuItemRateUpdateViewModel
    {
        public long BranchMenuItemId { get; set; }
        public long BranchId { get; set; }
        public decimal Rate { get; set; }
    }
}
