/*
 * Update request that inherits the vendor group create fields and adds the group key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.VendorGroup;

public class VendorGroupUpdateRequestApiModel : VendorGroupCreateRequestApiModel
{
    public long Id { get; set; }
}
