/*
 * Request naming the order shift that an order moves to.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift
{
    public class TransferRestaurantOrderToShiftApiModel
    {
        public long ToShiftId { get; set; }
    }
}
