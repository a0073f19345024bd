/*
 * Returns one business day: its date as DateOnly and as text, status, type, opening time and
 * optional closing time, a posting flag, and user and branch names.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.BusinessDay;

public class SystemCoreBusinessDayResponseApiModel
{
    public long BusinessDayId { get; set; }
    public DateOnly BusinessDate { get; set; }
    public string BusinessDateNep { get; set; }
    public string Status { get; set; }
    public string BusinessType { get; set; }
    public DateTime OpeningDate { get; set; }
    public DateTime? ClosingDate { get; set; }
    public bool IsPosted { get; set; }
    public string BranchName { get; set; }
    public string OpenedByUser { get; set; }
    public string ClosedByUser { get; set; }
}
