/*
 * Carries the figures of one shift back to a caller: the opening and closing amounts, who started
 * it, in which branch, when it started and closed, and any error details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory;

public class InventoryShiftResponseApiModel
{
    /// <summary>
    /// A compile-time constant shared by the class, not a per-instance value, and nothing in this
    /// class reads it.
    /// </summary>
    public const string TypeInventory = "INVENTORY";
    public decimal ShiftOpeningAmount { get; set; }
    public decimal ShiftClosingAmount { get; set; }
    public long StartedBy { get; set; }
    public long BranchId { get; set; }
    public DateTime StartedTime { get; set; }
    /// <summary>
    /// Nullable, unlike StartedTime, so a response can leave the closing time out.
    /// </summary>
    public DateTime? ClosedTime { get; set; }
    public ExceptionResponseApiModel ExceptionResponse { get; set; }
}
