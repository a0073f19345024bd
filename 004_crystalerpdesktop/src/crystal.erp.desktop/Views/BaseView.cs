/*
 * Base window that closes the active window when Escape is pressed and offers an empty Dispose for
 * subclasses to override.
 */
using crystal.erp.desktop.Helpers;
using System;
using System.Windows;
using System.Windows.Input;

namespace crystal.erp.desktop.Views
{
    public class BaseView : Window, IDisposable
    {
        public BaseView()
        {
            // The binding calls WindowHelper.CloseActiveWindow, which acts on the active window
            // and not necessarily on this one.
            InputBindings.Add(new KeyBinding()
            {
                Key = Key.Escape,
                Command = new Command((_) => WindowHelper.CloseActiveWindow())
            });
        }

        public virtual void Dispose()
        {

        }
    }
}
