/*
 * Hotel dashboard totals, with room, checkout and guest counts as longs and sales as a decimal.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Dashboard
{
    public class DashboardSummaryApiModel
    {
        public long TotalRooms { get; set; }
        public long TotalEmptyRooms { get; set; }
        public long TotalCheckouts { get; set; }
        public long TotalGuests { get; set; }
        public long TotalInHouseGuests { get; set; }
        public long TotalArrivalGuests { get; set; }
        /// <summary>
        /// A decimal keeps currency sums exact, so 0.1m + 0.2m equals 0.3m.
        /// </summary>
        public decimal TotalSales { get; set; }
    }
}
