/*
 * Request and response for closing an order shift. The request carries only lowercase remarks, and
 * the response returns the shift id, the closing user and the remarks.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;

public class RestaurantOrderShiftCloseRequestApiModel
{
    public string remarks { get; set; }
}

public class RestaurantOrderShiftCloseResponseApiModel
{
    public long OrderShiftId { get; set; }
    public long ClosedByUserId { get; set; }
    public string Remarks { get; set; }

}
