/*
 * One excess line from a physical count.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification;

public class PhysicalVerificationItemExcessCreateRequestApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public long ExcessQuantity { get; set; }
    public long NewQuantity { get; set; }
    /// <summary>
    /// It gives the surplus and new whole-number quantities and a decimal rate for pricing the
    /// surplus.
    /// </summary>
    public decimal Rate { get; set; }
}
