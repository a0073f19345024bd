/*
 * One conversion line that restates a decimal quantity of a variant from one unit into another.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Conversion;

public class ConversionItemCreateRequestApiModel
{
    public long VariantId { get; set; }
    public long FromUnitId { get; set; }
    /// <summary>
    /// FromUnitId and ToUnitId are separate keys, and nothing here stops them from being equal.
    /// </summary>
    public long ToUnitId { get; set; }
    public decimal Quantity { get; set; }
}
