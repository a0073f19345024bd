/*
 * Response body for a stock issue.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.StockIssueDto;

/// <summary>
/// It links a source voucher and store to a target voucher and store, with a free-string status.
/// </summary>
public class StockIssueResponseApiModel
{
    public long Id { get; set; }
    public long FromVoucherId { get; set; }
    public long ToVoucherId { get; set; }
    public long FromStoreId { get; set; }
    public long ToStoreId { get; set; }
    public string? Status { get; set; }
}
