/*
 * Request for creating a recipe item with a name, unit and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.ReceipeItem
{
    public class RecipeItemCreateRequestApiModel
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }
    }
}
