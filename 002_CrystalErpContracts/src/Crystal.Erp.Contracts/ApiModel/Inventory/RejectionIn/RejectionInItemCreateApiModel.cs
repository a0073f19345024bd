/*
 * One rejection-in line: variant, unit and decimal quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionIn;

public class RejectionInItemCreateApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
}
