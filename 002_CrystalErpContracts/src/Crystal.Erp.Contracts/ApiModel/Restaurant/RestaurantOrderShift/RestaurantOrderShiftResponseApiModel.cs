/*
 * Printable shift summary and its per-payment-method breakdown. Most figures are plain settable
 * values. FinalCashBalance and each method's Amount are computed on read, so they always reflect
 * the current inputs and cannot be assigned. PaymentMethodItems starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;


public class RestaurantOrderShiftResponseApiModel
{
    /// <summary>
    /// Defaults to 101, and only this class or a subclass can change it.
    /// </summary>
    public long CounterNo { get; protected set; } = 101;
    public string CompanyName { get; set; }
    public string CompanyAddress { get; set; }
    public string UserName { get; set; }
    public string NepaliDate { get; set; }
    public DateTime PrintedOn { get; set; }
    public string ShiftDuration { get; set; }
    public string BranchName { get; set; }
    public decimal OldPaymentAmount { get; set; }
    public decimal OldCashPaymentAmount { get; set; }
    public long TotalSoldUnits { get; set; }
    public long TotalTransactionCount { get; set; }
    public decimal AverageSalesAmount { get; set; }
    public decimal TotalCashTransactionAmount { get; set; }
    public decimal TotalCreditTransactionAmount { get; set; }
    public decimal TotalSalesAmount { get; set; }

    public decimal InitialCashBalance { get; set; }
    /// <summary>
    /// Counts cash only and excludes credit totals; for example, 1000 initial plus 2500 cash sales
    /// plus 300 old cash payments gives 3800.
    /// </summary>
    public decimal FinalCashBalance => (InitialCashBalance) + (TotalCashTransactionAmount) + (OldCashPaymentAmount);

    public IList<RestaurantOrderShiftPaymentMethodItemApiModel> PaymentMethodItems { get; set; } = new List<RestaurantOrderShiftPaymentMethodItemApiModel>();
}

public class RestaurantOrderShiftPaymentMethodItemApiModel
{
    public long PaymentMethodId { get; set; }
    public string PaymentMethodName { get; set; }
    public string PaymentMethodType { get; set; }
    public decimal TenderedAmount { get; set; }
    /// <summary>
    /// Net of change returned: 500 tendered with 120 returned yields 380.
    /// </summary>
    public decimal Amount => TenderedAmount - ReturnAmount;
    public decimal ReturnAmount { get; set; }
}
