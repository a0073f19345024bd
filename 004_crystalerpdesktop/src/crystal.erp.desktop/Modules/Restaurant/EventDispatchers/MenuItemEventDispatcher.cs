/*
 * Relays menu search text and item taps to subscribers; a tap carries a quantity, 1 unless given,
 * and nothing happens when nobody listens.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class MenuItemEventDispatcher
{
    public event Action<string>? Searched;
    public event Action<MenuItemResponseApiModel,int>? MenuItemTapped;

    public void NotifySearch(string query)
    {
        Searched?.Invoke(query);
    }

    public void NotifyTap(MenuItemResponseApiModel menuItem, int quantity = 1)
    {
        MenuItemTapped?.Invoke(menuItem, quantity);
    }
}
