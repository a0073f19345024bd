/*
 * Response body for one variant, joining product, unit, lot, serial and stock figures.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ProductVariant;


public class VariantApiModel
{
    public long VariantId { get; set; }
    /// <summary>
    /// The strings are non-nullable but have no initialiser, so any not assigned stay null.
    /// </summary>
    public string VariantCode { get; set; }
    public string ProductName { get; set; }
    public long ProductId { get; set; }
    public long UnitId { get; set; }
    public string UnitName { get; set; }
    public string LotNumber { get; set; }
    public string SerialNumber { get; set; }
    public string Status { get; set; }
    /// <summary>
    /// AvailableQuantity is a string while Rate and TaxRate are decimal, so callers must parse it
    /// before doing arithmetic.
    /// </summary>
    public string AvailableQuantity { get; set; }
    public decimal Rate { get; set; }
    public decimal TaxRate { get; set; }
}
