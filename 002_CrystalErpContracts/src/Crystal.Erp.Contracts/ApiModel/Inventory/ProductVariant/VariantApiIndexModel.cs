/*
 * Optional filters for listing variants by class, group or category.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductVariant;

public class VariantApiIndexModel
{
    public long? ClassId { get; set; }
    public long? GroupId { get; set; }
    public long? CategoryId { get; set; }
}
