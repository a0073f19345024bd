/*
 * One restaurant table as returned to clients: layout position, seat count, status and colour,
 * group id, current order total, reservation status and owning branch.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class RestaurantTableResponseApiModel
    {
        public long Id { get; set; }
        public int Position { get; set; }
        public int SeatCount { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public string Color { get; set; }
        public string TableType { get; set; }
        public long CafeTableGroupId { get; set; }
        public decimal TableOrderTotalAmount { get; set; }
        public string ReservationStatus { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
    }
}
