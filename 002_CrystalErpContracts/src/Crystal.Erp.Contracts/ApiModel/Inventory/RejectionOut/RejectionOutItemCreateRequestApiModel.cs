/*
 * One rejection-out line: variant, unit and decimal quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionOut;

public class RejectionOutItemCreateRequestApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
}
