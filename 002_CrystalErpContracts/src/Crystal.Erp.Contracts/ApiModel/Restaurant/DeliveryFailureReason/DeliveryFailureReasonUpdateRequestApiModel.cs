/*
 * Inherits Name, Description and Position from the create request and adds the Id of the reason to
 * update.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.DeliveryFailureReason;

public class DeliveryFailureReasonUpdateRequestApiModel : DeliveryFailureReasonCreateRequestApiModel
{
    public long Id { get; set; }
}
