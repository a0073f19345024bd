/*
 * Request body for a product group; code and description may be null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductGroup;

public class ProductGroupCreateRequestApiModel
{
    public string? Code { get; set; }
    public string? Description { get; set; }
}
