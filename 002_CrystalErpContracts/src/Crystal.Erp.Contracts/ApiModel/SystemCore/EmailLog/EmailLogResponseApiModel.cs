/*
 * Returns one email log row with its message id, addresses, subject, status, priority and creation
 * time. It also holds an optional delivery time with a text form, and the branch name.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.EmailLog;

public class EmailLogResponseApiModel
{
    public long Id { get; set; }
    public long EmailMessageId { get; set; }
    public string EmailTo { get; set; }
    public string Status { get; set; }
    public long Priority { get; set; }
    public DateTime? DeliveredOn { get; set; }
    public string DeliveredOnNep { get; set; }
    public string EmailSubject { get; set; }
    public string EmailFrom { get; set; }
    public DateTime CreatedOn { get; set; }
    public string BranchName { get; set; }
}
