namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantArea;

/// <summary>
/// Links each area to its branch through BranchId.
/// </summary>
public class RestaurantAreaResponseApiModel
{
    public long RestaurantAreaId { get; set; }
    public string Name { get; set; }
    public long BranchId { get; set; }
}
