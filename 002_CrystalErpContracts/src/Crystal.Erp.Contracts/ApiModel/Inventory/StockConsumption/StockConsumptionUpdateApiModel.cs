/*
 * Update counterpart of the stock consumption request, where the header and each item carry a
 * non-nullable Id, and each item also carries a Status string beside its variant, unit and
 * quantity.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.StockConsumption;

public class StockConsumptionItemUpdateApiModel
{
    public long Id { get; set; }
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
    public string Status { get; set; }
}

public class StockConsumptionUpdateApiModel
{
    public long Id { get; set; }
    public long BranchId { get; set; }
    public long StoreId { get; set; }
    public string TransactionDate { get; set; }
    public string? Remark { get; set; }
    public List<StockConsumptionItemUpdateApiModel> Items { get; set; } = new();
}
