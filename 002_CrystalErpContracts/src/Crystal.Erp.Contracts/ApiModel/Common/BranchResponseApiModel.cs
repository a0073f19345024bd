/*
 * Response carrying a branch id and its name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common;

public class BranchResponseApiModel
{
    public long BranchId { get; set; }
    public string Name { get; set; }
}
