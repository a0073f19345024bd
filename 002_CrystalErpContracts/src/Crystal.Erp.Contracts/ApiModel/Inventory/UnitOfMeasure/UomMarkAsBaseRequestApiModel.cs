/*
 * Request body that marks one unit as base, with a Force flag sent alongside.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.UnitOfMeasure;

public class UomMarkAsBaseRequestApiModel
{
    public long Id { get; set; }
    public bool Force { get; set; }
}
