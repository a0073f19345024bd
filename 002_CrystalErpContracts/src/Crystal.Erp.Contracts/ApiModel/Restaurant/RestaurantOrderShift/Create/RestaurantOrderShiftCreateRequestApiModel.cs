/*
 * Request to open an order shift for a branch with a starting cash amount.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift.Create;

public class RestaurantOrderShiftCreateRequestApiModel
{
    public decimal ShiftStartingAmount { get; set; }
    public long BranchId { get; set; }
}
