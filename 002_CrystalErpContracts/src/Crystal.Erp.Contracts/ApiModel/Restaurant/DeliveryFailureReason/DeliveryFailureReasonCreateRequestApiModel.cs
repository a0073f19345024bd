/*
 * The fields needed to create a delivery failure reason. The update request inherits all of them.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.DeliveryFailureReason;

public class DeliveryFailureReasonCreateRequestApiModel
{
    public string Name { get; set; }
    public string? Description { get; set; }
    public ulong Position { get; set; }
}
