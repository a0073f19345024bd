/*
 * Response body for a product class: key, code and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductClass;

public class ProductClassResponseApiModel
{
    public long Id { get; set; }
    public string? Code { get; set; }
    public string? Description { get; set; }
}
