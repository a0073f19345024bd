/*
 * Request body for creating a product class from a code and a description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductClass;

public class ProductClassCreateRequestApiModel
{
    public string? Code { get; set; }
    public string? Description { get; set; }
}
