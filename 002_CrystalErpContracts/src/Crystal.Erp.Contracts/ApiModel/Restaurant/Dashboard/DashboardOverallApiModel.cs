namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Dashboard;

/// <summary>
/// Overall counts of menu groups, menus, tables and Kots as longs, plus the receivable and
/// complementary totals as decimals.
/// </summary>
public class DashboardOverallApiModel
{
    public long MenuGroupCount { get; set; }
    public long MenuCount { get; set; }
    public long TableCount { get; set; }
    public long KotCount { get; set; }
    public decimal TotalReceivableAmount { get; set; }
    public decimal TotalComplementaryAmount { get; set; }
}
