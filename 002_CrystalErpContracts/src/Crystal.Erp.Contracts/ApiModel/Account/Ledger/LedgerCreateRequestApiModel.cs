/*
 * Request to create a ledger under a ledger group, with a non-nullable name and an optional code
 * and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Ledger
{
    public class LedgerCreateRequestApiModel
    {
        public long LedgerGroupId { get; set; }
        public string Name { get; set; } = null!;
        public string? Code { get; set; }
        public string? Description { get; set; }
    }
}
