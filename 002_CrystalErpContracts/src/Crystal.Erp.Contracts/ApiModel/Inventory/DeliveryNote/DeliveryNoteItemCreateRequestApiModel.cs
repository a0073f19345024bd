/*
 * One delivered line: a variant, its unit, and a decimal quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.DeliveryNote;

public class DeliveryNoteItemCreateRequestApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
}
