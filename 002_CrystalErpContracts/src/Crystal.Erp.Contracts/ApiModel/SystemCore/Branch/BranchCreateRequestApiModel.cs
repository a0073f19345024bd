/*
 * Request body for creating a branch: its name only.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.Branch;

public class BranchCreateRequestApiModel
{
    public string Name { get; set; }
}
