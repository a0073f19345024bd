/*
 * Filters for listing units of measure by status and optional group.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasure;

public class UnitOfMeasureApiModel
{
    public string? Status { get; set; }
    public long? GroupId { get; set; }
}
