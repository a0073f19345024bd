/*
 * Carries an edited delivery note with its branch, customer, store and date. Each entry in Items
 * names a SKU, unit and quantity, with an optional Id and Status.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.DeliveryNote;

public class DeliveryNoteItemUpdateApiModel
{
    public long? Id { get; set; }
    public long SkuId { get; set; }
    public long UnitId { get; set; }
    public decimal Quantity { get; set; }
    public string? Status { get; set; }
}

public class DeliveryNoteUpdateApiModel
{
    public long Id { get; set; }
    public long BranchId { get; set; }
    public long CustomerId { get; set; }
    public long StoreId { get; set; }
    public string TransactionDate { get; set; }
    public string? CustomerRefNumber { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// Starts as an empty list, so callers can add items without a null check.
    /// </summary>
    public List<DeliveryNoteItemUpdateApiModel> Items { get; set; } = new();
}
