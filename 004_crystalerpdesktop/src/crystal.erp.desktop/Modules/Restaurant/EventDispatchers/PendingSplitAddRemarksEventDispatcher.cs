/*
 * Passes a list of order item view models to Splitted subscribers; each one receives the same list
 * object.
 */
using crystal.erp.desktop.Modules.Restaurant.ViewModels;

namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class PendingSplitAddRemarksEventDispatcher
{
    public event Action<List<OrderItemViewModel>>? Splitted;
    public void NotifySplit(List<OrderItemViewModel> orderItems)
    {
        Splitted?.Invoke(orderItems);
    }
}
