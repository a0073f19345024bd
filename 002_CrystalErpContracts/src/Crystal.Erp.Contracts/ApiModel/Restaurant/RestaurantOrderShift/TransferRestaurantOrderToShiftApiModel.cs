/*
 * Request naming the shift that an order is moved to.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;

public class TransferRestaurantOrderToShiftApiModel
{
    public long ToShiftId { get; set; }
}
