/*
 * Response for the inventory dashboard.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Dashboard
{
    /// <summary>
    /// It holds whole-number counts of stores, products, variants, vendors, customers and each kind
    /// of note, plus a single decimal total of amounts due.
    /// </summary>
    public class DashboardSummaryApiModel
    {
        public long TotalStores { get; set; }
        public long TotalProducts { get; set; }
        public long TotalVariants { get; set; }
        public long TotalVendors { get; set; }
        public long TotalCustomers { get; set; }
        public long TotalReceiptNote { get; set; }
        public long TotalDeliveryNote { get; set; }
        public long TotalRejectionIn { get; set; }
        public long TotalRejectionOut { get; set; }
        /// <summary>
        /// The only money figure here, so it is decimal while every count above is long.
        /// </summary>
        public decimal TotalDueAmount { get; set; }
    }
}
