/*
 * Flat record pairing a table's id and name with the id and name of its area.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Table
{
    public class RestaurantTableWithAreaInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int RestaurantAreaId { get; set; }
        public string RestaurantAreaName { get; set; }
    }
}
