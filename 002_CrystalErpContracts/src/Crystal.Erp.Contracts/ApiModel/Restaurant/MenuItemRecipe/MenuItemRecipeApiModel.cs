/*
 * Links a menu item to one recipe item with a decimal quantity and description, naming the menu
 * item for display.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItemRecipe;

public class MenuItemRecipeApiModel
{
    public long MenuItemId { get; set; }
    public string MenuItemName { get; set; }
    public long RecipeItemId { get; set; }
    public string Description { get; set; }
    public decimal Quantity { get; set; }
}
