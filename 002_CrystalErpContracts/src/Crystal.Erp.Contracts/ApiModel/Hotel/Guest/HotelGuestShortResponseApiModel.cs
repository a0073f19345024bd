/*
 * A short guest summary: customer id, guest name and mobile number.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Guest;
public class HotelGuestShortResponseApiModel
{
    public long CustomerId { get; set; }
    public string GuestName { get; set; }
    public string MobileNumber { get; set; }
}
