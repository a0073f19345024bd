/*
 * Response body for a product group: key, code and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductGroup;

public class ProductGroupResponseApiModel
{
    public long Id { get; set; }
    public string? Code { get; set; }
    public string? Description { get; set; }
}
