using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Helpers
{
  public static class WindowHelper
  {
    public static void CloseActiveWindow()
    {
      ActiveWindow()?.Close();
    }

    // The active window of that type, else any open one of it; null when none is open.
    public static T GetActiveWindowOfType<T>() where T : Window
    {
      var windows = GetWindowsOfType<T>().ToList();
      return windows.FirstOrDefault(x => x.IsActive) ?? windows.LastOrDefault();
    }

    public static IEnumerable<T> GetWindowsOfType<T>(bool includeInherit = true) where T : Window
    {
      return Application.Current.Windows.OfType<T>().Where(x => includeInherit || x.GetType() == typeof(T));
    }

    public static Window FindWindowByName(string name)
    {
      return Application.Current.Windows.OfType<Window>().FirstOrDefault(x => x.Name == name);
    }

    // Shows the window in place of the current main window, which is closed.
    public static void OpenAsMainWindow<T>(string title, bool allowFullscreen = false) where T : Window, new()
    {
      var current = Application.Current.MainWindow;
      var window = Prepare(new T(), title, allowFullscreen);
      Application.Current.MainWindow = window;
      window.Show();
      window.Activate();
      if (current != null && current != window)
        current.Close();
    }

    // A dialog returns its DialogResult once closed; otherwise the window stays open beside the others and null is returned.
    public static bool? OpenWindow<T>(string title, bool isDialog = false, bool allowFullscreen = false) where T : Window, new()
    {
      var window = Prepare(new T(), title, allowFullscreen);
      if (isDialog)
      {
        window.Owner = ActiveWindow();
        return window.ShowDialog();
      }

      window.Show();
      return null;
    }

    // Opens the window beside the others; its back button closes it.
    public static Window PushWindow(string title, Window window, bool addBackButton = false, bool allowFullscreen = false, string name = null)
    {
      Prepare(window, title, allowFullscreen);
      if (name != null)
        window.Name = name;
      if (addBackButton && window.Content is UIElement content)
      {
        var backButton = new Button { Content = "Back", Padding = new Thickness(10, 4, 10, 4), Margin = new Thickness(5), HorizontalAlignment = HorizontalAlignment.Left };
        backButton.Click += (_, _) => window.Close();
        var panel = new DockPanel();
        window.Content = panel;
        DockPanel.SetDock(backButton, Dock.Top);
        panel.Children.Add(backButton);
        panel.Children.Add(content);
      }
      window.Show();
      return window;
    }

    private static Window Prepare(Window window, string title, bool allowFullscreen)
    {
      window.Title = title;
      window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      if (allowFullscreen)
        window.WindowState = WindowState.Maximized;
      return window;
    }

    private static Window ActiveWindow() => Application.Current.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive);
  }
}
