/*
 * Request body for recording a consumption against one store in one branch, with one item per
 * consumed variant and unit.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Inventory.Consumption;

public class ConsumptionCreateRequestApiModel
{
    public long BranchId { get; set; }
    public long StoreId { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// The date can come as the NpTransactionDate string or the EnTransactionDate value, and
    /// AdOrBsChooser sits beside them as a free string that nothing here ties to either field.
    /// </summary>
    public string? AdOrBsChooser { get; set; }
    public string? NpTransactionDate { get; set; }
    public DateTime? EnTransactionDate { get; set; }
    /// <summary>
    /// Starts as an empty list, so a body with no items binds to zero items rather than null.
    /// </summary>
    public List<ConsumptionItemCreateRequestApiModel> Items { get; set; } = new();
}
