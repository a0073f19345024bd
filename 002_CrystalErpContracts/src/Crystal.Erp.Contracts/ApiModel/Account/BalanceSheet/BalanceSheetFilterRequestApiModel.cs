/*
 * Filter for a balance sheet request. Every field is nullable, so an empty request leaves each
 * filter unset.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Account.BalanceSheet
{
    public class BalanceSheetFilterRequestApiModel
    {
        public string? AdOrBsChooser { get; set; }
        public DateTime? DateAd { get; set; }
        public string? DateBs { get; set; }
        public long? LedgerGroupId { get; set; }
    }

}
