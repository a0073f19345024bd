/*
 * Describes a service; Position is unsigned, so ordering values cannot be negative.
 */
namespace Crystal.Erp.Contracts.ApiModel.Subscription;

public class ServiceResponseApiModel
{
    public long ServiceId { get; set; }
    public string ServiceName { get; set; }
    public string Description { get; set; }
    public ulong Position { get; set; }
    public string Status { get; set; }
}
