using crystal.erp.desktop.Features.Login;
using crystal.erp.desktop.Properties;
using System.Windows;

namespace crystal.erp.desktop.Helpers
{
  public static class SessionHelpers
  {
    // Ends the session and shows the login. isLogout: the current main window is closed too
    // (false when that window is already closing and calls this itself).
    public static void LogoutUserToDirectLoginPage(bool isLogout)
    {
      UserSettings.AccessToken = string.Empty;
      UserSettings.BranchId = string.Empty;
      UserSettings.UserId = string.Empty;
      UserSettings.UserType = string.Empty;
      UserSettings.UserName = string.Empty;
      Settings.Default.Save();

      var connection = App.Connection;
      App.Connection = null;
      _ = connection?.StopAsync();

      var current = Application.Current.MainWindow;
      var loginView = new LoginView();
      Application.Current.MainWindow = loginView;
      loginView.Show();
      if (isLogout)
        current?.Close();
    }
  }
}
