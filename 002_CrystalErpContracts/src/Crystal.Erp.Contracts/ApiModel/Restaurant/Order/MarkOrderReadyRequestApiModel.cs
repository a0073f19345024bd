/*
 * Request body for marking an order ready, carrying only free-text details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class MarkOrderReadyRequestApiModel
    {
        public string Details { get; set; }
    }
}
