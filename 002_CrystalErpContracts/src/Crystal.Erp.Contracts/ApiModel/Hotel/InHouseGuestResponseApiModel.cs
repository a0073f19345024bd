/*
 * Describes one row of in-house guests as a reservation number plus display strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel
{
    public class InHouseGuestResponseApiModel
    {
        public long ReservationNo { get; set; }
        public string GuestName { get; set; }
        /// <summary>
        /// Arrival appears twice: ArrivalOn as text and ArrivalOnEng as a non-nullable DateTime,
        /// which reads DateTime.MinValue if unset. Departure has only the text form.
        /// </summary>
        public string ArrivalOn { get; set; }
        public DateTime ArrivalOnEng { get; set; }
        public string DepartureDate { get; set; }
        public string Room { get; set; }
        public string RoomType { get; set; }
        public string RoomClass { get; set; }
        public string Agent { get; set; }
        public string Remarks { get; set; }
    }
}
