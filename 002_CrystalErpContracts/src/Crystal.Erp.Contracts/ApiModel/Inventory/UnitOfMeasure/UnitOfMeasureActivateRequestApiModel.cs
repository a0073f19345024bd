/*
 * Request body that sets the status string of one unit of measure.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasure;

public class UnitOfMeasureActivateRequestApiModel
{
    public string? Status { get; set; }
    public long Id { get; set; }
}
