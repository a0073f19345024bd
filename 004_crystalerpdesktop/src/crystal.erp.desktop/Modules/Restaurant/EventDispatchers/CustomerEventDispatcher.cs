/*
 * Relays customer events: NotifySelected passes the chosen customer to Selected subscribers, and
 * NotifyAdded raises Created with no data; with no subscribers both do nothing.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;

namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class CustomerEventDispatcher
{
    public event Action<RestaurantCustomerResponseApiModel> Selected;
    public event Action? Created;
    public void NotifySelected(RestaurantCustomerResponseApiModel customer)
    {
        Selected?.Invoke(customer);
    }
    public void NotifyAdded()
    {
        Created?.Invoke();
    }
}
