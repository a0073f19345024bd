/*
 * One ledger's trial balance figures. Opening and current balance, debit and credit are set, and
 * the three closing figures are sums of them.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.TrialBalance
{
    public class LedgerTransactionResponseApiModel
    {
        public long LedgerId { get; set; }
        public string LedgerName { get; set; }

        public decimal OpeningBalance { get; set; }
        public decimal OpeningDebit { get; set; }
        public decimal OpeningCredit { get; set; }

        public decimal CurrentBalance { get; set; }
        public decimal CurrentDebit { get; set; }
        public decimal CurrentCredit { get; set; }

        /// <summary>
        /// These have no setter and are computed on every read. For example, an OpeningBalance of
        /// 500 and a CurrentBalance of -200 give a ClosingBalance of 300.
        /// </summary>
        public decimal ClosingBalance => CurrentBalance + OpeningBalance;
        public decimal ClosingDebit => OpeningDebit + CurrentDebit;
        public decimal ClosingCredit => OpeningCredit + CurrentCredit;
    }

}
