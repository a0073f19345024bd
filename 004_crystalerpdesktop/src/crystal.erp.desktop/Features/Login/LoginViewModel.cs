/*
 * Drives the login form. It checks the URL, user name and password, posts the credentials, and
 * stores the returned session values in settings. It then opens a SignalR hub connection and
 * replaces the login window with the dashboard. IsBusy and ButtonText show that a login is in
 * progress, and any failure is logged before the form returns to idle.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Crystal.Erp.Contracts.ApiModel.Common.Auth;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Features.Dashboard;
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Controls;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Notification.Wpf;
using Serilog;
using Properties = crystal.erp.desktop.Properties;

namespace crystal.erp.desktop.Features.Login
{
    public partial class LoginViewModel : ObservableBase
    {
        public ICommand LoginCommand { get; }

        /// <summary>
        /// The CommunityToolkit generator turns each field marked this way into a public property,
        /// such as IsBusy or UserName, that raises change notification.
        /// </summary>
        [ObservableProperty]
        private bool isBusy;

        [ObservableProperty]
        private string url = Properties.Settings.Default.BaseAddress;

        [ObservableProperty]
        private string userName;

        [ObservableProperty]
        private string password;

        [ObservableProperty]
        private string buttonText = "Login";

        [ObservableProperty]
        private string userNameErrorMessage;

        [ObservableProperty]
        private bool hasErrorOnUserName;

        [ObservableProperty]
        private string passwordErrorMessage;

        [ObservableProperty]
        private bool hasErrorOnPassword;

        [ObservableProperty]
        private bool hasErrorOnUrl;

        [ObservableProperty]
        private string urlErrorMessage;

        public LoginViewModel()
        {
            LoginCommand = new Command(async () =>
            {
                await LoginAsync();
            });
        }

        private async Task LoginAsync()
        {
            // Clearing the flags first removes errors left from the previous attempt. Validation
            // stops at the first field that fails, so only one error shows at a time.
            HasErrorOnUrl = false;
            HasErrorOnUserName = false;
            HasErrorOnPassword = false;

            #region Validation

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
            // The password check uses IsNullOrEmpty, so a password made only of spaces passes,
            // unlike the user name check.
            if (string.IsNullOrEmpty(Password))
            {
                HasErrorOnPassword = true;
                PasswordErrorMessage = "Password is required";
                return;
            }
            // A tap while a login is still running returns here, after validation has already run.
            if (IsBusy)
                return;
            #endregion


            try
            {
                IsBusy = true;
                ButtonText = "Logging in..";
                // The entered URL goes into settings before the request, but it is written to disk
                // only by the Save call after a successful login.
                Properties.Settings.Default.BaseAddress = Url;
                var apiModel = new LoginRequestApiModel
                {
                    Username = UserName,
                    Password = Password,
                    Platform = "DESKTOP",
                };
                // The awaited call returns a wrapper whose Result holds the response. A null
                // response leaves the user on the login form with no message.
                var loginResponse = (await ApiHelper.ApiClient.PostAsync<LoginResponseApiModel>(UserEndPoints.LoginUrl, apiModel, "application/json")).Result;
                if (loginResponse != null)
                {
                    UserSettings.AccessToken = loginResponse.AccessToken;

                    // BranchId may be null. A null value is stored as an empty string and turns
                    // the branch selector on, while an assigned branch hides it.
                    UserSettings.BranchId = loginResponse.BranchId.ToString();
                    App.BranchSelectionVisible = loginResponse.BranchId == null;
                    UserSettings.UserId = loginResponse.Id.ToString();
                    UserSettings.UserType = loginResponse.UserType;
                    UserSettings.UserName = loginResponse.Fullname;
                    Properties.Settings.Default.Save();
                    // The token provider reads the saved access token each time the hub connects.
                    // Hub logging goes only to the SignalR Serilog logger at Information level and
                    // above.
                    App.Connection = new HubConnectionBuilder().WithUrl(App.BaseAddress + "/signalRHub",
                            options => { options.AccessTokenProvider = async () => Properties.Settings.Default.AccessToken; })
                        .WithAutomaticReconnect(new ContinuousRetryPolicy())
                        .ConfigureLogging(logging =>
                        {
                            logging.ClearProviders();
                            logging.AddSerilog(App.SignalRLogger, dispose: true);
                            logging.SetMinimumLevel(LogLevel.Information);
                        })
                        .Build();

                    // When the connection closes, the handler logs any error and starts the
                    // connection again. Setting App.Connection to null before that point prevents
                    // the restart.
                    App.Connection.Closed += async ex =>
                    {
                        if (ex != null) App.LogError(ex);
                        if (App.Connection == null) return;
                        App.Notification.Show("Error", "Connection to server stopped, reconnecting.", type: NotificationType.Error);
                        await App.Connection.StartAsync();
                    };

                    App.Connection.Reconnecting += async ex =>
                    {
                        App.LogInfo("SignalR Reconnecting");
                        if (ex != null) App.LogInfo(ex.Message);
                        App.Notification.Show("Error", "Reconnecting to server", type: NotificationType.Error);
                    };

                    App.Connection.Reconnected += async id =>
                    {
                        App.LogInfo("SignalR Reconnected");
                        App.Notification.Show("Successful", "Reconnected to server", type: NotificationType.Success);
                    };

                    // The dashboard opens only after the hub has started; if the start fails,
                    // control goes to the catch block and the login form stays open.
                    await App.Connection.StartAsync();
                    WindowHelper.OpenAsMainWindow<DashboardView>("Dashboard", true);
                }
            }
            catch (Exception ex)
            {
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
