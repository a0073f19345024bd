/*
 * Store list filters. Each key is nullable, so an unset filter stays distinct from a key of 0.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Store;

public class StoreFilterRequestApiModel
{
    public long? StoreId { get; set; }
    public long? BranchId { get; set; }
    public string? Status { get; set; }
    public string? Type { get; set; }
}
