/*
 * Request body for marking an order delivered, carrying only free-text details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class MarkOrderDeliveredRequestApiModel
    {
        public string Details { get; set; }
    }
}
