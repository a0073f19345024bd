/*
 * Request body for creating a product variant from its code, unit and parent product.
 */
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductVariant;

public class ProductVariantCreateRequestApiModel
{
    /// <summary>
    /// The fixed ErrorMessage texts replace the default messages, so the Display names do not
    /// appear in these errors.
    /// </summary>
    [Display(Name = "SKU")]
    [Required(ErrorMessage = "Variant Code is required")]
    public string VariantCode { get; set; }

    /// <summary>
    /// UnitId and ProductId are non-nullable longs, so [Required] is met even when they bind as 0.
    /// </summary>
    [Display(Name = "Unit")]
    [Required(ErrorMessage = "Unit is required")]
    public long UnitId { get; set; }

    [Display(Name = "Product")]
    [Required(ErrorMessage = "Product is required")]
    public long ProductId { get; set; }
}
