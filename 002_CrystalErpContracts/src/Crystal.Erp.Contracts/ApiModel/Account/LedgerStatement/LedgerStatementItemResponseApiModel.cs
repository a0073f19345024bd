/*
 * One row of a ledger statement, with ids and voucher number, and posting and transaction dates
 * each as a DateOnly and as a string. It also holds type, creation type, status, debit and credit
 * amounts, a balance and its balance type string.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Account.LedgerStatement
{
    public class LedgerStatementItemResponseApiModel
    {
        public long TransactionId { get; set; }
        public long VoucherNo { get; set; }
        public DateOnly PostingDate { get; set; }
        public string PostingDateNep { get; set; }
        public DateOnly TransactionDate { get; set; }
        public string TransactionDateNep { get; set; }
        public string TransactionType { get; set; }
        public string CreationType { get; set; }
        public string Status { get; set; }
        public decimal DrAmount { get; set; }
        public decimal CrAmount { get; set; }
        public decimal Balance { get; set; }
        public string BalanceType { get; set; }
    }
}
