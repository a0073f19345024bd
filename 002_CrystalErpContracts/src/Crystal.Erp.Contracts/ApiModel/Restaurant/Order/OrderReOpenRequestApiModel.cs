/*
 * Request body for reopening an order, carrying only free-text details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class OrderReOpenRequestApiModel
    {
        public string Details { get; set; }
    }
}
