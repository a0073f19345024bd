/*
 * Update request that inherits the class create fields and adds the class key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductClass;

public class ProductClassUpdateRequestApiModel : ProductClassCreateRequestApiModel
{
    public long Id { get; set; }
}
