/*
 * Request body for a rejection-out to a vendor from one store in one branch, with one line per
 * variant and unit.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionOut;

public class RejectionOutCreateRequestApiModel
{
    public long VendorId { get; set; }
    public long BranchId { get; set; }
    public long StoreId { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// The date comes either as a string or as a DateTime, and AdOrBsChooser is a free string
    /// beside them.
    /// </summary>
    public string? AdOrBsChooser { get; set; }
    public string? NpTransactionDate { get; set; }
    public DateTime? EnTransactionDate { get; set; }
    /// <summary>
    /// A property initialised empty, unlike the field used by the update model.
    /// </summary>
    public List<RejectionOutItemCreateRequestApiModel> Items { get; set; } = [];
}
