/*
 * Names the delivery agent to assign by id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order.DeliveryAgent;

public class AssignDeliveryAgentRequestApiModel
{
    public long DeliveryAgentId { get; set; }
}
