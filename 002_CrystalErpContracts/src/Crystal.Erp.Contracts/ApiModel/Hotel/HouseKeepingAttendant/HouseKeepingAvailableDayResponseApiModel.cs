/*
 * One day of availability for the attendant given by AttendantId, with the day's name and a
 * status.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingAttendant
{
    public class HouseKeepingAvailableDayResponseApiModel
    {
        public long Id { get; set; }
        public long AttendantId { get; set; }
        public string DayName { get; set; }
        public string Status { get; set; }
    }
}
