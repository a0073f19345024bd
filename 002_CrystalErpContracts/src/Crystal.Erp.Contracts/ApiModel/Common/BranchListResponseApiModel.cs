namespace Crystal.Erp.Contracts.ApiModel.Common;

/// <summary>
/// Pairs a branch id with its display name for branch lists.
/// </summary>
public class BranchListResponseApiModel
{
    public long BranchId { get; set; }
    public string Name { get; set; }
}
