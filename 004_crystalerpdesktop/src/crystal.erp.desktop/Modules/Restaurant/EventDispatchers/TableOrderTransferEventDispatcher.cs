namespace crystal.erp.desktop.Modules.Restaurant.Stores;

public class TableTransferStore
{

    public event Action? Transfered;
    public void NotifyTransfer()
    {
        Transfered?.Invoke();
    }
}
