/*
 * One entry of a rate batch: a menu item id and its new rate.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

public class MenuItemRateUpdateItemApiModel
{
    public long MenuItemId { get; set; }
    public decimal Rate { get; set; }
}
