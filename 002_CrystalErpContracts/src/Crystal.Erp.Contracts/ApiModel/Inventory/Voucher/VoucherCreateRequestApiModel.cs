/*
 * Describes a voucher to create: header fields for the vendor, store, branch and totals, plus its
 * line items in VoucherItemsDto.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.Voucher;

public class VoucherCreateRequestApiModel
{
    public long VendorId { get; set; }
    public long StoreId { get; set; }
    public long BranchId { get; set; }
    public string? VendorReferenceNo { get; set; }
    public string? Remarks { get; set; }
    public decimal Amount { get; set; }
    public decimal TaxAmount { get; set; }
    public decimal GrandTotalAmount { get; set; }
    /// <summary>
    /// The transaction date can come as the NpTransactionDate string, the EnTransactionDate value,
    /// or both, and all three date fields are nullable. AdOrBsChooser is held as given, with no
    /// check here.
    /// </summary>
    public string? AdOrBsChooser { get; set; }
    public string? NpTransactionDate { get; set; }
    public DateTime? EnTransactionDate { get; set; }
    /// <summary>
    /// Starts as an empty list, so a request that leaves out the items still has a non-null
    /// collection unless a caller assigns null.
    /// </summary>
    public List<VoucherItemCreateRequestApiModel> VoucherItemsDto { get; set; } = new();
}
