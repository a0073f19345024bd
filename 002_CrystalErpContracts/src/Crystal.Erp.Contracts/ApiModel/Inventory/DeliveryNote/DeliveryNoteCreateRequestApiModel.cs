/*
 * Request body for a delivery note out of one store in one branch, with an optional customer and
 * the customer's own reference number.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.DeliveryNote;

public class DeliveryNoteCreateRequestApiModel
{
    public long BranchId { get; set; }
    public long StoreId { get; set; }
    /// <summary>
    /// Nullable, so a delivery note can be sent with no customer key at all.
    /// </summary>
    public long? CustomerId { get; set; }
    public string? CustomerReferenceNo { get; set; }
    /// <summary>
    /// The date comes either as a string or as a DateTime, with AdOrBsChooser a free string beside
    /// them.
    /// </summary>
    public string? AdOrBsChooser { get; set; }
    public string? NpTransactionDate { get; set; }
    public DateTime? EnTransactionDate { get; set; }
    public string? Remarks { get; set; }
    /// <summary>
    /// Collection expression initialiser, so an omitted item list binds as empty, not null.
    /// </summary>
    public List<DeliveryNoteItemCreateRequestApiModel> Items { get; set; } = [];
}
