/*
 * Request body for creating a unit group from its name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasureGroup;

public class UnitOfMeasureGroupCreateRequestApiModel
{
    public string? Name { get; set; }
}
