/*
 * Row of a shift listing that adds the starter's name, branch name and a string Status to the
 * shift figures. ClosedTime and ClosedByUserName are nullable.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;

public class RestaurantOrderShiftListResponseApiModel
{
    public long OrderShiftId { get; set; }
    public string StartedByUserName { get; set; }
    public decimal OrderShiftOpeningAmount { get; set; }
    public decimal OrderShiftClosingAmount { get; set; }
    public long StartedBy { get; set; }
    public long BranchId { get; set; }
    public DateTime StartedTime { get; set; }
    public DateTime? ClosedTime { get; set; }
    public decimal OldPaymentAmount { get; set; }
    public string Status { get; set; }
    public string? ClosedByUserName {  get; set; }
    public string BranchName { get; set; }
}
