/*
 * One row of the account transaction list. It holds id, narration, one amount, voucher number and
 * type, status, creation type and reference. It also holds the transaction date as a DateOnly and
 * as a string, a posting date string and the fiscal year name.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Account.Transaction
{
    public class AccountTransactionResponseApiModel
    {
        public long TransactionId { get; set; }
        public string Narration { get; set; }
        public decimal Amount { get; set; }
        public long VoucherNo { get; set; }
        public string VoucherType { get; set; }
        public string Status { get; set; }
        public string CreationType { get; set; }
        public string ReferenceNumber { get; set; }
        public DateOnly TransactionDate { get; set; }
        public string TransactionDateNep { get; set; }
        public string NepPostingDate { get; set; }
        public string FiscalYearName { get; set; }
    }
}
