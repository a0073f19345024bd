/*
 * One ledger line of a profit and loss report, with ledger id and name, its group base type and
 * its amount.
 */
using Crystal.Account.Enum;

namespace Crystal.Erp.Contracts.ApiModel.Account.ProfitAndLoss
{
    public class ProfitAndLossDetailResponseApiModel
    {
        public long LedgerId { get; set; }
        public string LedgerName { get; set; } = null!;
        public AccountGroupBaseTypesEnum Type { get; set; }
        public decimal Amount { get; set; }
    }
}
