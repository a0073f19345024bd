/*
 * Request to create a ledger group, with its name, its ledger type as a string, and an optional
 * code.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.LedgerGroup
{
    public class LedgerGroupCreateRequestApiModel
    {
        public string GroupName { get; set; } = null!;
        public string LedgerType { get; set; } = null!;
        public string? GroupCode { get; set; }
    }
}
