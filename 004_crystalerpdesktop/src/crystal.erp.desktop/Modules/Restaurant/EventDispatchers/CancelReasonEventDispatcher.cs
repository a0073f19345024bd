/*
 * Relays a chosen cancel reason to every subscriber; App registers it as a singleton so publishers
 * and listeners meet.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason;

namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class CancelReasonEventDispatcher
{
    public event Action<CancelReasonResponseApiModel> Selected;
    public void NotifySelected(CancelReasonResponseApiModel reason)
    {
        Selected?.Invoke(reason);
    }
}
