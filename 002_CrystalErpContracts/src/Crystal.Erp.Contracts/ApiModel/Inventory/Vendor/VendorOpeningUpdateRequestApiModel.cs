/*
 * Carries a new opening balance, with its type as a plain string, for the vendor named by
 * VendorId.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Vendor;

public class VendorOpeningUpdateRequestApiModel
{
    public long VendorId { get; set; }
    public decimal OpeningBalance { get; set; }
    public string OpeningBalanceType { get; set; }
}
