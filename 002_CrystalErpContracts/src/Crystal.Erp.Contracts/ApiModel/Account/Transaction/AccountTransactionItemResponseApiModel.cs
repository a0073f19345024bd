/*
 * One ledger line inside a transaction detail, with item id, ledger id, ledger name, ledger group
 * name, and debit and credit amounts.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Transaction
{
    public class AccountTransactionItemResponseApiModel
    {
        public long TransactionItemId { get; set; }
        public long LedgerId { get; set; }
        public string LedgerName { get; set; }
        public string LedgerGroupName { get; set; }
        public decimal DrAmount { get; set; }
        public decimal CrAmount { get; set; }
    }
}
