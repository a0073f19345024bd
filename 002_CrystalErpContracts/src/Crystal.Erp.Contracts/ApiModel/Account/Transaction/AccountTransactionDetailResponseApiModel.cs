/*
 * Full view of one account transaction. Its header holds narration, voucher number and type,
 * dates, posting time, reference, status, a cancellation flag, the creator and the fiscal year
 * name. Its ledger lines are held as AccountTransactionItemResponseApiModel items.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Account.Transaction
{
    public class AccountTransactionDetailResponseApiModel
    {
        public long TransactionId { get; set; }
        public string Narration { get; set; }
        public long VoucherNo { get; set; }
        public string VoucherType { get; set; }
        public string TransactionDateNep { get; set; }
        public string NepPostingDate { get; set; }
        public string PostingTime { get; set; }
        public string ReferenceNumber { get; set; }
        public string Status { get; set; }
        public bool IsCancelled { get; set; }
        public string CreatedBy { get; set; }
        public string FiscalYearName { get; set; }
        public List<AccountTransactionItemResponseApiModel> TransactionItems { get; set; }
    }
}
