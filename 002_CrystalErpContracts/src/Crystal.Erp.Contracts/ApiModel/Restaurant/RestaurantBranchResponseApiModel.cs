/*
 * Pairs a branch's numeric id with its display name in responses.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class RestaurantBranchResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
