/*
 * Filter for account transaction lists, in which every field starts as null. Besides two date
 * pairs, it carries a date type, an amount type with a nullable amount, a voucher type and
 * narration text.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Account.Transaction
{
    public class AccountTransactionFilterRequestApiModel
    {
        public string AdOrBsChooser { get; set; } = null;
        public DateTime? FromDateAd { get; set; } = null;
        public DateTime? ToDateAd { get; set; } = null;
        public string? FromDateBs { get; set; } = null;
        public string? ToDateBs { get; set; } = null;
        public string? DateType { get; set; } = null;
        public string? AmountType { get; set; } = null;
        public decimal? Amount { get; set; } = null;
        public string? VoucherType { get; set; } = null;
        public string? Narration { get; set; } = null;
    }
}
