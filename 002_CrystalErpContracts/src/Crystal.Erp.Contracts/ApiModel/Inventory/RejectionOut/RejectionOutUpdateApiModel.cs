/*
 * Update body for an existing rejection-out.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionOut;

/// <summary>
/// It is keyed by Id and carries vendor, store, branch, a string date and remarks.
/// </summary>
public class RejectionOutUpdateApiModel
{
    public long Id { get; set; }
    public long StoreId { get; set; }
    public long BranchId { get; set; }
    public long VendorId { get; set; }
    public string TransactionDate { get; set; }
    public string Remarks { get; set; }
    /// <summary>
    /// Items is a public field of RejectionOutItemUpdateApiModel entries, starting empty.
    /// </summary>
    public List<RejectionOutItemUpdateApiModel> Items = [];
}
