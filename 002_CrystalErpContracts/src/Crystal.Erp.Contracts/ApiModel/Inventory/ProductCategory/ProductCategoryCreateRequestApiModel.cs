/*
 * Request body for a product category; code and description may be null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductCategory;

public class ProductCategoryCreateRequestApiModel
{
    public string? Code { get; set; }
    public string? Description { get; set; }
}
