/*
 * Sales figures for one date, held as a string, together with order and customer counts.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Dashboard;

public class DashboardSalesApiModel
{
    public string Date { get; set; }
    public decimal Sales { get; set; }
    /// <summary>
    /// NonChargableAmount and TotalPendingOrderAmount are nullable, so null means no value was
    /// given, which is distinct from 0.
    /// </summary>
    public decimal? NonChargableAmount { get; set; }
    public decimal ComplementaryAmount { get; set; }
    public decimal TotalCreditSales { get; set; }
    public decimal? TotalPendingOrderAmount { get; set; }
    public long Orders { get; set; }
    public long CompletedOrders { get; set; }
    public long PendingOrders { get; set; }
    public long NewCustomers { get; set; }
    public long EngagedCustomers { get; set; }
}
