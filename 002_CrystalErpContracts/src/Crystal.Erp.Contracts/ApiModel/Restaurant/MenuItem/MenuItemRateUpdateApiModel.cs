/*
 * Batches rate changes; RateItems has no initializer and may be null.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

public class MenuItemRateUpdateApiModel
{
    public List<MenuItemRateUpdateItemApiModel> RateItems { get; set; }
}
