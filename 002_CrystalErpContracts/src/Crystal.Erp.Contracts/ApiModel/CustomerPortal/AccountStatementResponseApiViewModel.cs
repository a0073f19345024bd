/*
 * One account-statement row, with its date held both as a DateOnly and as a string.
 */
namespace Crystal.Erp.Contracts.ApiModel.CustomerPortal
{
    public class AccountStatementResponseApiViewModel
    {
        public long TransactionId { get; set; }
        public DateOnly TransactionDate { get; set; }
        public string TransactionDateNepali { get; set; }
        public string VoucherType { get; set; }
        /// <summary>
        /// Both amounts are nullable, and lifted decimal arithmetic turns 100m + null into null, so
        /// totals must treat null apart.
        /// </summary>
        public decimal? DebitAmount { get; set; }
        public decimal? CreditAmount { get; set; }
    }
}
