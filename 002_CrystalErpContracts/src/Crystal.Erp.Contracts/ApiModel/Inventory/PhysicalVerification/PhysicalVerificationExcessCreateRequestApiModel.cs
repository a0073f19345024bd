/*
 * Request body for recording an excess found during physical verification in one store and branch.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification;

public class PhysicalVerificationExcessCreateRequestApiModel
{
    public DateTime? EnTransactionDate { get; set; }
    public string? AdOrBsChooser { get; set; }
    public string? NpTransactionDate { get; set; }
    public long BranchId { get; set; }
    public long StoreId { get; set; }
    /// <summary>
    /// PhysicalVerificationType is a free string.
    /// </summary>
    public string? PhysicalVerificationType { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// The list of excess lines starts empty, so a body with no items gives an empty list, not
    /// null.
    /// </summary>
    public List<PhysicalVerificationItemExcessCreateRequestApiModel> Items { get; set; } = [];
}
