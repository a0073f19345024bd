/*
 * Request body carrying free-text remarks for closing an order shift.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift;

public class RestaurantOrderShiftCloseRequestApiModel
    {
        public string remarks { get; set; }
    }
