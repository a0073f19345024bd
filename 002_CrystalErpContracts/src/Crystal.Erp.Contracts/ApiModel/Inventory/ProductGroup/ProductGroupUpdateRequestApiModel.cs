/*
 * Update request that inherits the group create fields and adds the group key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductGroup;

public class ProductGroupUpdateRequestApiModel : ProductGroupCreateRequestApiModel
{
    public long Id { get; set; }
}
