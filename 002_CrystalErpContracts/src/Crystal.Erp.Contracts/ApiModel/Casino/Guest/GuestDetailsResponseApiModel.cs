/*
 * Extends the guest response with the guest's document and mobile number, both of which may be
 * null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.Guest;

public class GuestDetailsResponseApiModel : GuestResponseApiModel
{
    public string? Document { get; set; }
    public string? MobileNumber { get; set; }
}
