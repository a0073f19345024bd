/*
 * One month label with its list of daily sales points.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Dashboard;

public class DashboardGraphApiModel
{
    public string? Month { get; set; }
    /// <summary>
    /// GraphData has no initializer, so it is null until it is set.
    /// </summary>
    public List<GraphDataItemApiModel> GraphData { get; set; }
}
