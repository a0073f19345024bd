/*
 * Extends the branch create request with the BranchId of the branch to update.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.Branch;

public class BranchUpdateRequestApiModel : BranchCreateRequestApiModel
{
    public long BranchId { get; set; }
}
