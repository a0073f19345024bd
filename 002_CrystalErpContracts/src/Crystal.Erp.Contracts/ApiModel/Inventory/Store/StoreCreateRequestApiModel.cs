/*
 * Request body for creating a store in a branch, with name and type.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Store;

public class StoreCreateRequestApiModel
{
    public string? Name { get; set; }
    public long BranchId { get; set; }
    public string? Type { get; set; }
}
