/*
 * Signals four table-order events with no data: saved, cancelled, checkout completed and
 * delivered. App registers it as a singleton, so every place that resolves it shares the same
 * subscribers.
 */
namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class TableOrderEventDispatcher
{
    public event Action? OrderSaved;
    public event Action? OrderCancelled;
    public event Action? CheckoutCompleted;
    public event Action? Delivered;
    public void NotifyOrderSaved()
    {
        OrderSaved?.Invoke();
    }
    public void NotifyOrderCancelled()
    {
        OrderCancelled?.Invoke();
    }
    public void NotifyCheckoutComplete()
    {
        CheckoutCompleted?.Invoke();
    }
    public void NotifyDelivered()
    {
        Delivered?.Invoke();
    }
}
