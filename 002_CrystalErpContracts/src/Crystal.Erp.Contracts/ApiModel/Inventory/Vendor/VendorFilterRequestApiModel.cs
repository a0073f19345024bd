/*
 * Groups vendor search criteria. The id fields are non-nullable longs, so an id that is not set
 * arrives as 0 rather than null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Vendor;

public class VendorFilterRequestApiModel
{
    public long CountryId { get; set; }
    public long StateId { get; set; }
    public long SupplierId { get; set; }
    public long VendorGroupId { get; set; }
    public string FullName { get; set; }
}
