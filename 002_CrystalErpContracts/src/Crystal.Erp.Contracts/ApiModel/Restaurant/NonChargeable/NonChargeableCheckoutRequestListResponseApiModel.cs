/*
 * Lists one non-chargeable checkout approval request: the order and user ids, request date and
 * time, and the action taken, with branch, type, table and user names for display.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class NonChargeableCheckoutRequestListResponseApiModel
{
    public int NonChargeableCheckoutApprovalRequestId { get; set; }
    public int OrderId { get; set; }
    public int CreatedByUserId { get; set; }
    public int RequestByUserId { get; set; }
    public DateOnly CreatedDate { get; set; }
    /// <summary>
    /// The created time is a string, while the created date is a DateOnly.
    /// </summary>
    public string CreatedTime { get; set; }
    public int? ActionPerformedByUserId { get; set; }
    public DateOnly? ActionDate { get; set; }
    /// <summary>
    /// Non-nullable, unlike ActionDate, so it reads as midnight when no action time is set.
    /// </summary>
    public TimeOnly ActionTime { get; set; }
    public string NonChargeableCheckoutStatus { get; set; }
    public string Branch { get; set; }
    public string NonChargeableTypeName { get; set; }
    public string TableName { get; set; }
    public string ActionPerformedByUserName { get; set; }
    public string RequestedByUser { get; set; }
}
