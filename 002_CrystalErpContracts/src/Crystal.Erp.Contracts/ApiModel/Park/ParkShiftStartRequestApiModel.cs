/*
 * Carries a park shift's opening and closing amounts, who started it and when, and an optional
 * close time.
 */
namespace Crystal.Erp.Contracts.ApiModel.Park
{
    public class ParkShiftStartRequestApiModel
    {
        /// <summary>
        /// TypePark is a compile-time constant, so it belongs to the type rather than to each
        /// instance.
        /// </summary>
        public const string TypePark = "PARK";
        public decimal ShiftOpeningAmount { get; set; }
        public decimal ShiftClosingAmount { get; set; }

        public long StartedBy { get; set; }
        public DateTime StartedTime { get; set; }
        /// <summary>
        /// ClosedTime is nullable and may be left unset. StartedTime is not nullable and reads
        /// DateTime.MinValue if unset.
        /// </summary>
        public DateTime? ClosedTime { get; set; }

    }
}
