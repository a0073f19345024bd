/*
 * Update request that inherits the create fields and adds the category key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductCategory;

public class ProductCategoryUpdateRequestApiModel : ProductCategoryCreateRequestApiModel
{
    public long CategoryId { get; set; }
}
