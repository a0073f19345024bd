/*
 * A short report: the sales total as a decimal, and the customer and completed-order counts as
 * longs.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Dashboard;

public class DashboardReportApiModel
{
    public decimal Sales { get; set; }
    public long CustomerCount { get; set; }
    public long OrderCompleted { get; set; }
}
