/*
 * Request body for a rejection-in from a customer into one store, with one line per variant and
 * unit.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionIn;

public class RejectionInCreateApiModel
{
    public long StoreId { get; set; }
    public long BranchId { get; set; }
    public long CustomerId { get; set; }
    /// <summary>
    /// TransactionDate is a single string here, with no separate typed date field.
    /// </summary>
    public string TransactionDate { get; set; }
    public string Remarks { get; set; }
    /// <summary>
    /// Items is a public field, not a property, and it starts as an empty list.
    /// </summary>
    public List<RejectionInItemCreateApiModel> Items = [];
}
