/*
 * Describes a park ticket shift by id, name, optional description, optional start and end times,
 * and status text.
 */
namespace Crystal.Erp.Contracts.ApiModel.Park
{
    public class ParkTicketShiftResponseApiModel
    {
        public long ShiftId { get; set; }
        public string ShiftName { get; set; }
        public string? Description { get; set; }

        /// <summary>
        /// Start and end are TimeSpan values with no date part, and either may be null.
        /// </summary>
        public TimeSpan? StartTime { get; set; }
        public TimeSpan? EndTime { get; set; }
        public string Status { get; set; }
    }
}
