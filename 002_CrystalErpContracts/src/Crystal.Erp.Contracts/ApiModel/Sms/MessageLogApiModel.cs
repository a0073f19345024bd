/*
 * Carries one SMS log row with the delivery time as text, a failed count, a priority and a branch
 * name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sms;

public class MessageLogApiModel
{
    public string MobileNumber { get; set; }
    public string DeliveredOn { get; set; }
    public string ApiId { get; set; }
    public long FailedCount { get; set; }
    public string Status { get; set; }
    public long Priority { get; set; }
    public string Branch { get; set; }
}
