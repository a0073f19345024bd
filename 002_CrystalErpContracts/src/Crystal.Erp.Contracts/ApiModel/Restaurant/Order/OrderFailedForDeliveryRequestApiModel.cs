/*
 * Request for reporting a failed delivery, carrying a failure reason id and free-text details.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class OrderFailedForDeliveryRequestApiModel
    {
        public  long DeliveryFailureReasonId {  get; set; }
        public string Details { get; set; }
    }
}
