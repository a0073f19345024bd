/*
 * Request body for creating a vendor group with a name and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.VendorGroup;

public class VendorGroupCreateRequestApiModel
{
    public string? Name { get; set; }
    public string? Description { get; set; }
}
