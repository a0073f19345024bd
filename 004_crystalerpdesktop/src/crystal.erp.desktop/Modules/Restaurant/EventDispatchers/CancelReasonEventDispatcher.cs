using Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason;

namespace crystal.erp.desktop.Modules.Restaurant.Stores;

public class CancelReasonStore
{
    public event Action<CancelReasonResponseApiModel> Selected;
    public void NotifySelected(CancelReasonResponseApiModel reason)
    {
        Selected?.Invoke(reason);
    }
}
