/*
 * Extends the recipe create request with the int Id of the entry to update.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItemRecipe;

public class MenuItemRecipeUpdateRequestApiModel : MenuItemRecipeCreateRequestApiModel
{
    public int Id { get; set; }
}
