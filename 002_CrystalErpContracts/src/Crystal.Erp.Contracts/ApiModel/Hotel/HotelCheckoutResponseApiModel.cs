/*
 * Defines an empty type with no members, so an instance carries no data.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel
{
    public class HotelCheckoutResponseApiModel
    {
    }
}
