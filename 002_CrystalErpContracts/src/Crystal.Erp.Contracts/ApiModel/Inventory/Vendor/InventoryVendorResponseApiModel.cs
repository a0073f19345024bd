/*
 * Holds one vendor's id, name, contact number, optional photo and current balance.
 * CurrentBalanceType is a free string that this class does not constrain.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Vendor;

public class InventoryVendorResponseApiModel
{
    public long VendorId { get; set; }
    public string VendorName { get; set; }
    public string? VendorPhoto { get; set; }
    public string PrimaryMobile { get; set; }
    public decimal CurrentBalance { get; set; }
    public string CurrentBalanceType { get; set; }
}
