/*
 * Holds one branch's business-day record as plain settable properties: its business date, the
 * current date, a day-difference value and an optional day-closing URL.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel
{
    public class BusinessDayResponseApiModel
    {
        public long SNo { get; set; }
        public string? BusinessType { get; set; }
        public string Branch { get; set; } = null!;
        public DateTime CurrentDate { get; set; }
        public DateOnly BusinessDate { get; set; }
        public double BusinessDaysDifference { get; set; }
        public string? DayClosingUrl { get; set; } = null!;
    }
}
