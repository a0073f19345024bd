/*
 * One consumed line: a variant, the unit it is counted in, and a decimal quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Consumption;

public class ConsumptionItemCreateRequestApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
}
