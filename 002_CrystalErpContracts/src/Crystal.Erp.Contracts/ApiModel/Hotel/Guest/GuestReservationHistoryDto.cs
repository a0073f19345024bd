/*
 * One row of a guest's reservation history. Every field is a string, dates included, so the dates
 * arrive as text and need parsing before they can be compared.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Guest;

public class GuestReservationHistoryDto
{
    public string ReservationName { get; set; }
    public string ReservedFrom { get; set; }
    public string ReservedTo { get; set; }
    public string GuestCheckoutOn { get; set; }
    public string OrderCompletedBy { get; set; }
    public string CancelledAt { get; set; }
    public string Status { get; set; }
}
