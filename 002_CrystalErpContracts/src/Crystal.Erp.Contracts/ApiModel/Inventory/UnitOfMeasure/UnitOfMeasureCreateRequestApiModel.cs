/*
 * Request body for creating a unit in a group.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasure;

public class UnitOfMeasureCreateRequestApiModel
{
    public string? Name { get; set; }
    public string? Code { get; set; }
    public long GroupId { get; set; }
    /// <summary>
    /// BaseUomQuantity is a whole number of base units, so fractional ratios cannot be expressed.
    /// </summary>
    public long BaseUomQuantity { get; set; }
}
