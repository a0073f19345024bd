/*
 * Sets a new decimal rate for a single branch menu item by its id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

public class BranchMenuItemRateUpdateRequestApiModel
{
    public long BranchMenuItemId { get; set; }
    public decimal Rate { get; set; }
}
