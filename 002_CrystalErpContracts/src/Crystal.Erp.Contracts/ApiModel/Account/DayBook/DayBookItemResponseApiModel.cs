/*
 * One row of the day book list, with voucher number, dates in two forms, particular text, debit,
 * credit and a balance figure.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Account.DayBook
{
    public class DayBookItemResponseApiModel
    {
        public DateOnly DateEng { get; set; }
        public string? DateNep { get; set; }
        public long VoucherNo { get; set; }
        public string Particular { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal Balance { get; set; }
    }
}
