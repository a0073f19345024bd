/*
 * Links one service to a package with a status and dates; RemovedOn is null while no removal time
 * is recorded.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Subscription;

public class PackageServiceResponseApiModel
{
    public long PackageServiceId { get; set; }
    public ServiceResponseApiModel Service { get; set; }
    public long PackageId { get; set; }
    public string Status { get; set; }
    public DateTime AddedOn { get; set; }
    public DateTime? RemovedOn { get; set; }
}
