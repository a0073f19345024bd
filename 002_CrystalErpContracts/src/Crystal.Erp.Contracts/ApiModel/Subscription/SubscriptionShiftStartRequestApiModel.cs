/*
 * Records a shift's opening and closing amounts, who started it and when; ClosedTime stays null
 * until it is set.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Subscription;

public class SubscriptionShiftStartRequestApiModel
{
    /// <summary>
    /// Because this is a const, its value is copied into calling code at compile time.
    /// </summary>
    public const string TypePark = "PARK";

    public decimal ShiftOpeningAmount { get; set; }
    public decimal ShiftClosingAmount { get; set; }
    public long StartedBy { get; set; }

    public DateTime StartedTime { get; set; }

    public DateTime? ClosedTime { get; set; }
}
