using crystal.erp.desktop.Controls;
using System.Windows;

namespace crystal.erp.desktop.Helpers
{
  public static class UserInterfaceHelpers
  {
    // Modal: returns after the user has answered and the chosen action has run.
    // The cancel button shows when there is a cancelText, unless isCanceledVisible is false; closing the window counts as cancel.
    public static void Alert(string title, string message, string okText = "OK", Action okAction = null,
      string cancelText = null, Action cancelAction = null, bool isCanceledVisible = true, AlertType type = AlertType.Information)
    {
      RunOnMainThread(() =>
      {
        var view = new AlertView(title, message, okText, cancelText, isCanceledVisible, type) { Owner = ActiveWindow() };
        if (view.ShowDialog() == true)
          okAction?.Invoke();
        else
          cancelAction?.Invoke();
      });
    }

    public static PromptResult Prompt(string title, string message, string value = null, string okText = "OK",
      string cancelText = null, PromptType type = PromptType.Keyboard)
    {
      return Application.Current.Dispatcher.Invoke(() =>
      {
        var view = new PromptView(title, message, value, okText, cancelText, type) { Owner = ActiveWindow() };
        var isCanceled = view.ShowDialog() != true;
        return new PromptResult { IsCanceled = isCanceled, Value = isCanceled ? null : view.Value };
      });
    }

    public static void RunOnMainThread(Action action)
    {
      Application.Current.Dispatcher.Invoke(action);
    }

    private static Window ActiveWindow() => Application.Current.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive);
  }
}
