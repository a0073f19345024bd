/*
 * Request body for creating a product with its code, base unit, category, group, class, box
 * quantity limits and type.
 */
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.Product;

public class ProductCreateRequestApiModel
{
    /// <summary>
    /// Name, Code and Type are strings, and [Required] rejects them when null, empty or only
    /// whitespace.
    /// </summary>
    [Required]
    public string? Name { get; set; }
    [Required]
    public string? Code { get; set; }
    /// <summary>
    /// These fields are non-nullable value types, so [Required] always passes for them: a field
    /// left out of the body binds as 0 and is still accepted.
    /// </summary>
    [Required]
    public long UnitId { get; set; }
    [Required]
    public long CategoryId { get; set; }
    [Required]
    public long GroupId { get; set; }
    [Required]
    public long ClassId { get; set; }
    [Required]
    public decimal MinimumBoxQty { get; set; }
    [Required]
    public decimal MaximumBoxQty { get; set; }
    [Required]
    public string? Type { get; set; }
    /// <summary>
    /// StockImage is optional and carries no validation attribute.
    /// </summary>
    public string? StockImage { get; set; }
}
