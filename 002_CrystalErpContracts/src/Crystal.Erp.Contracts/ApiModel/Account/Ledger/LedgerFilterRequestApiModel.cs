/*
 * Filter for ledger lists by optional ledger group id and status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Ledger
{
    public class LedgerFilterRequestApiModel
    {
        public long? LedgerGroupId { get; set; }
        public string? Status { get; set; } = null;
    }
}
