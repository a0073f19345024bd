/*
 * Request body that renames one unit group by key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasureGroup;

public class UnitOfMeasureGroupUpdateRequestApiModel
{
    public string? Name { get; set; }
    public long Id { get; set; }
}
