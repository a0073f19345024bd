/*
 * Filters SMS message logs by branch, number, status and priority. The date range is held both as
 * nullable DateTime values and as text pairs, with a chooser string beside them.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Sms;

public class MessageLogFilterRequestApiModel
{
    public string AdOrBsChooser { get; set; }

    public DateTime? FromDateAd { get; set; }

    public DateTime? ToDateAd { get; set; }

    public string FromDateBs { get; set; }

    public string ToDateBs { get; set; }
    public long BranchId { get; set; }
    public string MobileNumber { get; set; }
    public string Status { get; set; }
    public long Priority { get; set; }
}
