/*
 * Returns one SMS log row; DeliveredOn is nullable, so a row may have no delivery time.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Sms;

public class MessageLogResponseApiModel
{
    public long Id { get; set; }
    public string MobileNumber { get; set; }
    public string Status { get; set; }
    public DateTime? DeliveredOn { get; set; }
    public long Priority { get; set; }
    public long FailedCount { get; set; }
    public string BranchName { get; set; }
}
