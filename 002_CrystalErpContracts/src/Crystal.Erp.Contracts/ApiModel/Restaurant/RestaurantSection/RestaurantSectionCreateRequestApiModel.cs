/*
 * Create and update requests for restaurant sections; the update inherits every create field and
 * adds RestaurantBusinessSectionId.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection
{
    public class RestaurantSectionCreateRequestApiModel
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string PrintTitle { get; set; }
        public string Description { get; set; }
    }
    public class RestaurantSectionUpdateRequestApiModel : RestaurantSectionCreateRequestApiModel
    {
        public long RestaurantBusinessSectionId { get; set; }
    }
}
