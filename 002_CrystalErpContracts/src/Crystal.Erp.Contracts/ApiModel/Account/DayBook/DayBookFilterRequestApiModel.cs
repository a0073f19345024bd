/*
 * Filter for a day book request, with a chooser string, optional from and to dates in two forms,
 * and a bank inclusion switch.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Account.DayBook
{
    public class DayBookFilterRequestApiModel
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
        public string IncludeBank { get; set; } = "Include";
    }
}
