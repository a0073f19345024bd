/*
 * Update body for an existing rejection-in.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionIn;

/// <summary>
/// It holds the same header fields as the create model plus the record's key, and its lines are
/// update models that carry their own keys.
/// </summary>
public class RejectionInUpdateApiModel
{
    public long Id { get; set; }
    public long StoreId { get; set; }
    public long BranchId { get; set; }
    public long CustomerId { get; set; }
    public string TransactionDate { get; set; }
    public string Remarks { get; set; }
    /// <summary>
    /// A public field starting empty, like the create model's Items.
    /// </summary>
    public List<RejectionInItemUpdateApiModel> Items = [];
}
