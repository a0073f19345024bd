/*
 * Login window and its view model. The window copies the password box into the view model and
 * clears a field's error flag as the user edits that field. On close it asks before exiting the
 * application, unless a dashboard window is active. LoginAsync checks URL, username and password,
 * posts the credentials and stores the returned session values. It then builds and starts the
 * shared SignalR connection on App and opens the dashboard as the main window. IsBusy and
 * ButtonText track a login attempt that is in progress.
 */
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Common.Auth;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Input;
using crystal.erp.desktop.Views.Dashboard;
using Crystal.Erp.Contracts;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Serilog;

namespace crystal.erp.desktop.Views.Login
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
            DataContext = _vm = new LoginViewModel();
            // LoginAsync reads Password from the view model, so the box's text is copied over on
            // every change, and the password error flag is cleared at the same time.
            ThePasswordBox.PasswordChanged += (s, e) =>
            {
                _vm.Password = ThePasswordBox.Password;
                _vm.HasErrorOnPassword = false;
            };

            // Editing a field clears only that field's error flag, and the message text stays as
            // it was until the next failure overwrites it.
            TheUserNameBox.TextChanged += (s, e) =>
            {
                _vm.HasErrorOnUserName = false;
            };

            TheUrlBox.TextChanged += (s, e) =>
            {
                _vm.HasErrorOnUrl = false;
            };

            Loaded += (s, e) =>
            {
                TheUserNameBox.Focus();
            };

            Closing += LoginView_Closing;
        }

        /// <summary>
        /// When WindowHelper finds an active DashboardView, the handler returns without prompting
        /// and the close goes ahead.
        /// </summary>
        private void LoginView_Closing(object? sender, CancelEventArgs e)
        {
            var dashboardView = WindowHelper.GetActiveWindowOfType<DashboardView>();
            if (dashboardView != null)
            {
                return;
            }

            Activate();
            // Both choices set e.Cancel, and Yes then shuts down the whole application instead of
            // only closing this window.
            UserInterfaceHelpers.Alert("Are you sure you want to exit?", "Press Yes to continue", "Yes", () =>
            {
                e.Cancel = true;
                Application.Current.Shutdown();
            }, "No", () =>
            {
                e.Cancel = true;
            }, owner: true, AlertType.Information);
        }
        public override void Dispose()
        {
            _vm.Dispose();
        }
    }

    public partial class LoginViewModel : ObservableBase
    {
        [ObservableProperty]
        private string userName;

        [ObservableProperty]
        private string password;

        [ObservableProperty]
        private string userNameErrorMessage;

        [ObservableProperty]
        private bool hasErrorOnUserName;

        [ObservableProperty]
        private string passwordErrorMessage;

        [ObservableProperty]
        private bool hasErrorOnPassword;

        /// <summary>
        /// Starts from the saved BaseAddress setting, and LoginAsync writes the edited value back
        /// before sending the request.
        /// </summary>
        [ObservableProperty]
        private string url = Properties.Settings.Default.BaseAddress;

        [ObservableProperty]
        private bool hasErrorOnUrl;

        [ObservableProperty]
        private string urlErrorMessage;

        /// <summary>
        /// LoginAsync switches this to a progress label while a request runs and restores it in its
        /// finally block.
        /// </summary>
        [ObservableProperty]
        private string buttonText = "Login";

        public ICommand LoginCommand { get; }

        public LoginViewModel()
        {
            // Command is built from a lambda that starts the async login, and errors during the
            // request are caught inside LoginAsync.
            LoginCommand = new Command(async () => { await LoginAsync(); });
        }

        private async Task LoginAsync()
        {
            // The flags are reset first, and checking stops at the first failure, so only one
            // error shows at a time; for example, an invalid URL hides a missing username.
            HasErrorOnUrl = false;
            HasErrorOnUserName = false;
            HasErrorOnPassword = false;

            if (!ValidatorHelper.IsValidURL(Url))
            {
                HasErrorOnUrl = true;
                UrlErrorMessage = "Please enter valid URL";
                return;
            }
            if (string.IsNullOrWhiteSpace(UserName))
            {
                HasErrorOnUserName = true;
                UserNameErrorMessage = "Username is required";
                return;
            }
            // A password is only rejected when it is null or empty, so a password made only of
            // spaces passes this check.
            if (string.IsNullOrEmpty(Password))
            {
                HasErrorOnPassword = true;
                PasswordErrorMessage = "Password is required";
                return;
            }

            // The busy check runs after validation, so pressing the button again during a request
            // re-checks the fields but does not start a second login.
            if (IsBusy)
            {
                return;
            }

            try
            {

                IsBusy = true;
                ButtonText = "Logging in..";
                // The URL is assigned here before the request, but it is persisted only by the
                // Save call that follows a successful login.
                Properties.Settings.Default.BaseAddress = Url;

                var result = await ApiRequestHandler.MakeApiRequestAsync<LoginResponseApiModel>(
                    UserEndPoints.LoginUrl,
                    RequestMethod.POST,
                    request: new LoginRequestApiModel
                    {
                        Username = UserName,
                        Password = Password,
                        Platform = "DESKTOP"
                    });

                // For any status other than OK, the server message is shown and the method
                // returns, while finally still resets IsBusy and the button text.
                if (result.Status != System.Net.HttpStatusCode.OK)
                {
                    UserInterfaceHelpers.Alert("Error", result.Message, "OK", null, "Cancel", null, owner: false, AlertType.Error);
                    return;
                }

                var loginResult = result.Result;

                // If an OK response carries a null result, nothing is stored, no connection is
                // made and the login window stays open.
                if (loginResult != null)
                {
                    UserSettings.AccessToken = loginResult.AccessToken;
                    UserSettings.BranchId = loginResult.BranchId.ToString();
                    UserSettings.UserId = loginResult.Id.ToString();
                    UserSettings.UserType = loginResult.UserType;
                    UserSettings.UserName = loginResult.Fullname;
                    Properties.Settings.Default.Save();

                    // The hub address is App.BaseAddress plus "/signalRHub". Default log providers
                    // are cleared, so SignalR logs go only to App.SignalRLogger at Information
                    // level and above.
                    App.Connection = new Microsoft.AspNetCore.SignalR.Client.HubConnectionBuilder()
                         .WithUrl(App.BaseAddress + "/signalRHub")
                         .WithAutomaticReconnect(new ContinuousRetryPolicy())
                         .ConfigureLogging((logging) =>
                         {
                             logging.ClearProviders();
                             logging.AddSerilog(App.SignalRLogger, true);
                             logging.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Information);
                         })
                         .Build();

                    // Closed is raised when the connection stops, including after automatic
                    // reconnection gives up. The handler logs the error, shows a notification and
                    // calls StartAsync again.
                    App.Connection.Closed += async (ex) =>
                    {
                        if (ex != null)
                        {
                            App.LogError(ex);
                        }
                        App.Notification.Show("Error", "Connection to server stopped, reconnecting.", Notification.Wpf.NotificationType.Error);
                        await App.Connection.StartAsync();
                    };
                    App.Connection.Reconnecting += async (ex) =>
                    {
                        App.LogInfo("SignalR Reconnecting");
                        if (ex != null)
                        {
                            App.LogInfo(ex.Message);
                        }
                        App.Notification.Show("Error", "Reconnecting to server", Notification.Wpf.NotificationType.Error);
                    };
                    App.Connection.Reconnected += async (id) =>
                    {
                        App.LogInfo("SignalR Reconnected");
                        App.Notification.Show("Successful", "Reconnected to server", Notification.Wpf.NotificationType.Success);
                    };

                    // All handlers are attached before the first start. If StartAsync throws, the
                    // catch below logs the exception and the dashboard is not opened.
                    await App.Connection.StartAsync();

                    // Once this DashboardView is active, LoginView_Closing returns without showing
                    // its exit prompt.
                    WindowHelper.OpenAsMainWindow<DashboardView>("Dashboard", true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here, and the user sees no alert for them.
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
                ButtonText = "Login";
            }
        }
    }
}
