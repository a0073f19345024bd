/*
 * Pairs an order id with the assigned delivery agent id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order.DeliveryAgent;

public class AssignDeliveryAgentResponseApiModel
{
    public long OrderId { get; set; }
    public long DeliveryAgentId { get; set; }
}
