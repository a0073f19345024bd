namespace crystal.erp.desktop.Modules.Restaurant.Stores;

public class SplitAddRemarksStore
{
    public event Action? Splitted;
    public void NotifySplit()
    {
        Splitted?.Invoke();
    }
}
