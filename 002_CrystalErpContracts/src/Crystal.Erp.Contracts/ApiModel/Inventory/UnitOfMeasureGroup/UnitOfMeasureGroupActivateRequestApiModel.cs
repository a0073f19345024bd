/*
 * Request body that sets the status string of one unit group.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasureGroup;

public class UnitOfMeasureGroupActivateRequestApiModel
{
    public string? Status { get; set; }
    public long Id { get; set; }
}
