namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Dashboard;

/// <summary>
/// Totals of sales and of all, pending and completed orders. Nothing here checks that pending plus
/// completed equals TotalOrders.
/// </summary>
public class DashboardSummaryApiModel
{
    public decimal TotalSales { get; set; }
    public long TotalOrders { get; set; }
    public long PendingOrders { get; set; }
    public long CompletedOrders { get; set; }
}
