namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Dashboard;

/// <summary>
/// One point on a sales graph: an int day and the sales amount for that day.
/// </summary>
public class GraphDataItemApiModel
{
    public int Day { get; set; }
    public decimal Sales { get; set; }
}
