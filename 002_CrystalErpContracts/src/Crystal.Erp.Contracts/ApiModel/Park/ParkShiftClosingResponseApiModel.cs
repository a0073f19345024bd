/*
 * Holds the figures for one store's shift closing printout, with sales split by payment type and
 * two totals derived from those amounts.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Park;

public class ParkShiftClosingResponseApiModel
{
    public string CompanyName { get; set; }
    public string CompanyAddress { get; set; }
    public string UserName { get; set; }
    public string NepaliDate { get; set; }
    public DateTime PrintedOn { get; set; }
    public string ShiftDuration { get; set; }
    public string StoreName { get; set; }
    public long TotalSoldUnits { get; set; }
    public long TotalTransactionCount { get; set; }
    public decimal AverageSalesAmount { get; set; }
    public decimal TotalCashTransactionAmount { get; set; }
    public decimal TotalCreditTransactionAmount { get; set; }
    public decimal TotalCardTransactionAmount { get; set; }
    public decimal TotalVoucherTransactionAmount { get; set; }

    //calculate total sales amount
    public decimal TotalSalesAmount
    {
        get
        {
            // Computed on every read, so cash 500, card 300, credit 100 and voucher 50 give 950.
            return TotalCardTransactionAmount + TotalCashTransactionAmount + TotalCreditTransactionAmount + TotalVoucherTransactionAmount;
        }
        // The setter body is empty, so an assigned value is discarded and the getter keeps
        // returning the sum.
        protected set { } // Prevent manual assignment
    }

    public decimal TotalCashBalance
    {
        get
        {
            // Mirrors the cash total only and leaves out card, credit and voucher amounts.
            return TotalCashTransactionAmount;
        }
        protected set { } // Prevent manual assignment
    }
    public decimal InitialCashBalance { get; set; }
    public decimal FinalCashBalance { get; set; }
    /// <summary>
    /// Starts at 101 and can be reassigned only inside this class or a subclass.
    /// </summary>
    public long CounterNo { get; protected set; } = 101;
}
