/*
 * Describes a restaurant table and its reservation state, which is kept as one of two status
 * strings. The Mark methods write these strings, and the Is methods compare against them.
 */
namespace crystal.erp.desktop.Modules.Restaurant.Models
{
    /// <summary>
    /// ReservationStatus is a plain settable string, so code outside these methods can assign
    /// values other than the two constants.
    /// </summary>
    public class RestaurantTable
    {
        public const string ReservationStatusActive = "RESERVED";
        public const string ReservationStatusInactive = "NOTRESERVED";

        public long TableId { get; set; }
        public int Position { get; set; }
        public int SeatCount { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
        public string Color { get; set; }
        public string TableType { get; set; }


        public long TableGroupId { get; set; }

        public string ReservationStatus { get; set; }

        public decimal TableOrderTotalAmount { get; set; }

        public long BranchId { get; set; }
        public string BranchName { get; set; }

        public bool IsReserved()
        {
            // The comparison is ordinal and case-sensitive, so "reserved" in lower case does not
            // count as reserved.
            return ReservationStatus == ReservationStatusActive;
        }

        public bool IsVacant()
        {
            // A null or unrecognized status makes both IsReserved and IsVacant return false, so
            // one is not always the negation of the other.
            return ReservationStatus == ReservationStatusInactive;
        }

        public void MarkTableAsReserved()
        {
            ReservationStatus = ReservationStatusActive;
        }

        public void MarkTableAsNotReserved()
        {
            ReservationStatus = ReservationStatusInactive;
        }
    }

}
