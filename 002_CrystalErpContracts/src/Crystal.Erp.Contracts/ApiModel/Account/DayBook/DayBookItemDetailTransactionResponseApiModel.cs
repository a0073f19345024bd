/*
 * One ledger line of a day book voucher, with debit and credit amounts.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.DayBook
{
    public class DayBookItemDetailTransactionResponseApiModel
    {
        public string LedgerName { get; set; }
        public decimal DrAmount { get; set; }
        public decimal CrAmount { get; set; }
    }
}
