/*
 * One voucher in a day book detail response, with its number, dates in two forms and narration.
 * Its ledger lines are held in Details, which is null until set.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Account.DayBook
{
    public class DayBookItemDetailResponseApiModel
    {
        public long VoucherNo { get; set; }
        public DateOnly DateEng { get; set; }
        public string? DateNep { get; set; }
        public string? Narration { get; set; }
        public List<DayBookItemDetailTransactionResponseApiModel> Details { get; set; }
    }
}
