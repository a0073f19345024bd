/*
 * Ledger as returned to callers, with id, name, optional code, description and group name, plus a
 * status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Ledger
{
    public class LedgerResponseApiModel
    {
        public long LedgerId { get; set; }
        public string LedgerName { get; set; } = null!;
        public string? LedgerCode { get; set; }
        public string? Description { get; set; }
        public string? LedgerGroupName { get; set; }
        public string Status { get; set; }
    }
}
