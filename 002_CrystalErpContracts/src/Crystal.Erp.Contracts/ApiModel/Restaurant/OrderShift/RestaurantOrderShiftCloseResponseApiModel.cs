/*
 * Response after closing an order shift: its id, the closing user and the remarks.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift
{
    public class RestaurantOrderShiftCloseResponseApiModel
    {
        public long OrderShiftId { get; set; }
        public long ClosedByUserId { get; set; }
        public string Remarks { get; set; }
    }
}
