/*
 * One ledger line of a balance sheet, with the ledger's id and name, its AccountGroupBaseTypesEnum
 * type and its amount.
 */
using Crystal.Account.Enum;

namespace Crystal.Erp.Contracts.ApiModel.Account.BalanceSheet
{
    public class BalanceSheetDetailResponseApiModel
    {
        public long LedgerId { get; set; }
        public string LedgerName { get; set; } = null!;
        public AccountGroupBaseTypesEnum Type { get; set; }
        public decimal LedgerAmount { get; set; }
    }
}
