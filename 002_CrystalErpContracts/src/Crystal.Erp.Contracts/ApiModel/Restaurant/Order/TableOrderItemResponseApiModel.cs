/*
 * Per-item row of a table order, carrying quantity and pricing, who took, entered, delivered or
 * cancelled the item, its section and course, Kot flags and lifecycle timestamps. ElapsedTime is
 * computed on every read from the local clock and ClientSideOrderCreatedOn, giving a coarse label
 * such as "45 min ago". Its setter discards any assigned value, so a deserialized or assigned
 * ElapsedTime never sticks.
 */
using System;
using System.Security.AccessControl;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class TableOrderItemResponseApiModel
{
    public long OrderItemId { get; set; }
    public decimal Quantity { get; set; }
    public long TakenByUserId { get; set; }
    public string TakenByUserName { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
    public long MenuItemId { get; set; }
    public long BranchMenuItemId { get; set; }
    public string DeliveryType { get; set; }
    public string? DeliveredByUserName { get; set; }
    public long RestaurantSectionId { get; set; }
    public string RestaurantSectionName { get; set; }
    public long MenuItemCourseId { get; set; }
    public long? MenuItemCoursePosition { get; set; }
    public string MenuItemCourseName { get; set; }
    public string OrderItemGuid { get; set; }
    public string MenuItemName { get; set; }
    public string Status { get; set; }
    public string Remarks { get; set; }
    public DateTime OrderCreatedOn { get; set; }
    public DateTime? OrderCancelledOn { get; set; }
    public DateTime ClientSideOrderCreatedOn { get; set; }
    public string CancelledByUserName { get; set; }
    public long? CancelledByUserId { get; set; }
    public long EnteredByUserId { get; set; }
    public string EnteredByUserName { get; set; }
    public bool IsTransferredItem { get; set; } = false;
    public bool IsKotPrinted { get; set; } = false;
    public bool IsCancelKotPrinted { get; set; } = false;
    public bool IsComplementary { get; set; } = false;
    public DateTime? OrderReadyOn { get; set; }
    public long KotNo { get; set; }
    public DateTime? DeliveredOn { get; set; }
    public long? DeliveredByUserId { get; set; }

    public string ElapsedTime
    {
        get => GetElapsedTime();
        // Empty setter: assignments from this class or a subclass are ignored, and the getter
        // still recomputes the label.
        protected set { }
    }

    /// <summary>
    /// Returns a fixed 15 regardless of instance state.
    /// </summary>
    public int GetStandardTime() => 15;

    public string GetElapsedTime()
    {
        // Local time is used, and DateTime subtraction ignores Kind, so ClientSideOrderCreatedOn
        // must also be local; a UTC value would skew the result by the zone offset.
        var now = DateTime.Now;
        TimeSpan ts = now - this.ClientSideOrderCreatedOn;
        var returnValue = "";
        // Spans under one minute, including negative spans when the creation time lies in the
        // future, yield "a min ago" once the leading space is trimmed.
        if (ts.TotalMinutes < 1)
        {
            returnValue = returnValue + $" a min";
        }
        else if (ts.TotalMinutes >= 1 && (ts.TotalMinutes < 60))
        {
            // Uses the Minutes component, which equals the whole minutes below 60 total minutes;
            // for example, 45m30s gives "45 min ago".
            returnValue = returnValue + $"{ts.Minutes} min";
        }
        else if (ts.TotalHours >= 1 && (ts.TotalHours < 24))
        {
            // Keeps whole hours only: 3h50m gives "3 hrs ago".
            returnValue = returnValue + $"{ts.Hours} hrs";
        }
        else if (ts.TotalDays >= 0)
        {
            // Reached for any span of a day or more; the cast truncates, so 2.9 days gives "2 day
            // ago".
            returnValue = returnValue + $"{(int)ts.TotalDays} day";
        }
        return returnValue.Trim() + " ago";
    }
}
