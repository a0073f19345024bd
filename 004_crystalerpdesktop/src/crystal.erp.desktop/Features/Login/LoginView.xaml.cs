/*
 * Code-behind for the login window. It creates a LoginViewModel as the DataContext and copies
 * password edits into it. Editing a field clears that field's error flag, the user name box is
 * focused on load, and closing the window asks the user to confirm exit.
 */
using crystal.erp.desktop.Views;

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Features.Login
{
  /// <summary>
  /// Interaction logic for LoginView.xaml
  /// </summary>
  public partial class LoginView : BaseView
  {
    private readonly LoginViewModel _vm;

    public LoginView()
    {
      InitializeComponent();

      this.DataContext = _vm = new LoginViewModel();

      ThePasswordBox.PasswordChanged += (s, e) =>
      {
        // The view model receives the password only through this handler, so it is copied on every
        // change.
        _vm.Password = ThePasswordBox.Password;
        _vm.HasErrorOnPassword = false;
      };


      TheUserNameBox.TextChanged += (s, e) => _vm.HasErrorOnUserName = false;
      TheUrlBox.TextChanged += (s, e) => _vm.HasErrorOnUrl = false;

      this.Loaded += (s, e) => TheUserNameBox.Focus();

      this.Closing += LoginView_Closing;
    }

    /// <summary>
    /// When a DashboardView is active, closing proceeds with no prompt. Otherwise a Yes/No alert
    /// appears: both answers set Cancel, and Yes also shuts down the application.
    /// </summary>
    private void LoginView_Closing(object sender, CancelEventArgs e)
    {
      // If user is already logged in (DashboardView is open), don't ask
      if (Helpers.WindowHelper.GetActiveWindowOfType<Dashboard.DashboardView>() is not null)
        return;

      Activate();

      Helpers.UserInterfaceHelpers.Alert(
          "Are you sure you want to exit?",
          "Press Yes to continue",
          "Yes", () =>
          {
            e.Cancel = true;

            Application.Current.Shutdown();
          },
          "No", () => { e.Cancel = true; },
          true,
          Controls.AlertType.Information);
    }

    public override void Dispose()
    {
      _vm.Dispose();
    }
  }
}
