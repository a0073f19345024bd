/*
 * Holds a request to record stock consumed from one store in a branch, where each item gives a
 * variant, unit and quantity, and Items starts empty rather than null.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.StockConsumption;

public class StockConsumptionItemCreateApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
}

public class StockConsumptionCreateApiModel
{
    public long BranchId { get; set; }
    public long StoreId { get; set; }
    public string TransactionDate { get; set; }
    public string? Remark { get; set; }
    public List<StockConsumptionItemCreateApiModel> Items { get; set; } = new();
}
