// Small stand-in for the Notification.Wpf package (NotifierProgress), written for this project:
// the handle of a progress toast, which closes the toast when it is disposed.
namespace Notification.Wpf.Classes;

public class NotifierProgress<T> : IDisposable
{
    private bool _disposed;
    private Action _closing;

    // Set by the toast once it is on screen; a Dispose that came first closes it then.
    internal Action Closing
    {
        set { _closing = value; if (_disposed) value(); }
    }

    public void Dispose()
    {
        _disposed = true;
        _closing?.Invoke();
    }
}
