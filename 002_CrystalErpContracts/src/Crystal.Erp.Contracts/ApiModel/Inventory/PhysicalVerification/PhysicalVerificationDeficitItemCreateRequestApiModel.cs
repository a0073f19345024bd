/*
 * One deficit line from a physical count.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification;

public class PhysicalVerificationDeficitItemCreateRequestApiModel
{
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    /// <summary>
    /// It holds the shortfall and the new quantity for a variant in a unit, both as whole-number
    /// longs.
    /// </summary>
    public long DeficitQuantity { get; set; }
    public long NewQuantity { get; set; }
}
