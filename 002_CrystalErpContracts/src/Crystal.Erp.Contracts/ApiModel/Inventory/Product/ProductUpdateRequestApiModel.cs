/*
 * Update request that inherits every create field and its [Required] checks, and adds the product
 * key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Product;

public class ProductUpdateRequestApiModel : ProductCreateRequestApiModel
{

    public long ProductId { get; set; }

}
