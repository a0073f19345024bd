/*
 * Carries only a new quantity for a cart item, as a long.
 */
namespace Crystal.Erp.Contracts.ApiModel.RestaurantWebsite
{
    public class CartUpdateRequestApiModel
    {
        public long Quantity { get; set; }
    }
}
