/*
 * Request to update the ledger named by LedgerId. It carries no group id, only the name, code and
 * description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Ledger
{
    public class LedgerUpdateRequestApiModel
    {
        public long LedgerId { get; set; }
        public string Name { get; set; } = null!;
        public string? Code { get; set; }
        public string? Description { get; set; }
    }
}
