/*
 * Signals a table-order transfer with no data; App registers it as a singleton.
 */
namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class TableOrderTransferEventDispatcher
{

    public event Action? Transfered;
    public void NotifyTransfer()
    {
        Transfered?.Invoke();
    }
}
