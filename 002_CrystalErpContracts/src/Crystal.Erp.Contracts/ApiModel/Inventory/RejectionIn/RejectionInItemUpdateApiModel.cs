/*
 * One rejection-in line being updated.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionIn;

public class RejectionInItemUpdateApiModel
{
    /// <summary>
    /// Id picks out the existing line, and Status is a free string sent alongside the changed
    /// values.
    /// </summary>
    public long Id { get; set; }
    public long VariantId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
    public string Status { get; set; }
}
