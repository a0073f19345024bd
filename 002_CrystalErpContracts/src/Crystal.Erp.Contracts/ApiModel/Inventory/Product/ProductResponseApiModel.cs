/*
 * Response body for one product, flattened for display.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Product;

/// <summary>
/// Beside the unit, category, class and group keys it also carries their names, and the unit's
/// group key, so a client needs no second lookup to show them.
/// </summary>
public class ProductResponseApiModel
{
    public long ProductId { get; set; }
    public string? Name { get; set; }
    public string? Code { get; set; }
    public long UnitId { get; set; }
    public long UnitGroupId { get; set; }
    public string? UnitName { get; set; }
    /// <summary>
    /// Status and Type are free strings with no fixed set of values in this type.
    /// </summary>
    public string? Status { get; set; }
    public decimal MinimumBoxQty { get; set; }
    public decimal MaximumBoxQty { get; set; }
    public long CategoryId { get; set; }
    public long GroupId { get; set; }
    public long ClassId { get; set; }
    public string? StockImage { get; set; }
    public string? CategoryName { get; set; }
    public string? ClassName { get; set; }
    public string? GroupName { get; set; }
    public string? Type { get; set; }
}
