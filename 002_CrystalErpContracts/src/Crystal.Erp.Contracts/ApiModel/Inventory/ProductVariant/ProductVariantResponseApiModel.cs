/*
 * Carries a product variant's id, code and product name, with its rate and tax rate as decimals.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductVariant
{
    public class ProductVariantResponseApiModel
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string ProductName { get; set; }
        public decimal Rate { get; set; }
        public decimal TaxRate { get; set; }
    }
}
