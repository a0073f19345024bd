/*
 * Request body naming the customer to attach to an order; if CustomerId is omitted from the JSON,
 * it binds as 0.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class AttachCustomerToOrderRequestApiModel
    {
        public long CustomerId { get; set; }
    }
}
