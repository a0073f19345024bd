/*
 * Filters email logs by status, priority, branch, subject, sender and recipient. The date range is
 * kept both as nullable DateTime values and as text, with a chooser string beside them.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.EmailLog;

public class FilterEmailLogRequestApiModel
{
    public string AdOrBsChooser { get; set; }

    public DateTime? FromDateAd { get; set; }

    public DateTime? ToDateAd { get; set; }

    public string FromDateBs { get; set; }

    public string ToDateBs { get; set; }
    public string Status { get; set; }
    public long Priority { get; set; }
    public long BranchId { get; set; }
    public string Subject { get; set; }
    public string To { get; set; }
    public string From { get; set; }
}
