/*
 * Request body for sending an order out for delivery, carrying only free-text details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class OrderOutForDeliveryRequestApiModel
    {
        public string Details { get; set; }
    }
}
