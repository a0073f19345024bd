/*
 * Filter for a trial balance request, with a chooser string, optional from and to dates in two
 * forms, a zero-balance switch and an optional ledger group id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Account.TrialBalance
{
    public class TrialBalanceFilterRequestApiModel
    {
        public string AdOrBsChooser { get; set; } = null;
        public DateTime? FromDateAd { get; set; } = null;
        public DateTime? ToDateAd { get; set; } = null;
        public string? FromDateBs { get; set; } = null;
        public string? ToDateBs { get; set; } = null;

        /// <summary>
        /// Validation accepts only the exact, case-sensitive strings "Include" or "Exclude". The
        /// default is "Include".
        /// </summary>
        [AllowedValues("Include", "Exclude")]
        public string IncludeZeroBalance { get; set; } = "Include";
        public long? LedgerGroupId { get; set; } = null;

    }
}
