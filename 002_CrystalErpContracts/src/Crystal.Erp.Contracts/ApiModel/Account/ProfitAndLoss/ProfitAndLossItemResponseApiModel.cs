/*
 * One ledger group total in a profit and loss report, typed by AccountGroupBaseTypesEnum, with the
 * group's id, name and amount.
 */
using Crystal.Account.Enum;

namespace Crystal.Erp.Contracts.ApiModel.Account.ProfitAndLoss
{
    public class ProfitAndLossItemResponseApiModel
    {
        public long LedgerGroupId { get; set; }
        public string LedgerGroupName { get; set; } = null!;
        public AccountGroupBaseTypesEnum LedgerType { get; set; }
        public decimal Amount { get; set; }
    }
}
