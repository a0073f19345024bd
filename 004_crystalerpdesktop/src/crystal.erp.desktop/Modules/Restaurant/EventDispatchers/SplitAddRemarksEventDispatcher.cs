/*
 * Signals a split with no data; App registers it as a singleton.
 */
namespace crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

public class SplitAddRemarksEventDispatcher
{
    public event Action? Splitted;
    public void NotifySplit()
    {
        Splitted?.Invoke();
    }
}
