/*
 * Starts and stops the desktop client. OnStartup runs in order: it sets a WPF text-box flag,
 * builds a daily file log with "SignalR" and "Api" logger contexts, sends unhandled UI and task
 * exceptions to that log, shows GlobalApiError messages as error toasts, creates the local SQLite
 * tables, registers four restaurant dispatchers as singletons in the shared Unity container, and
 * opens the login window. OnExit flushes the log before the base exit.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using crystal.erp.desktop.Events;
using crystal.erp.desktop.Features.Login;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using Microsoft.AspNetCore.SignalR.Client;
using Notification.Wpf;
using Serilog;
using Unity;

namespace crystal.erp.desktop
{
    public partial class App : Application
    {
        /// <summary>
        /// Types registered in OnStartup resolve to one shared instance; other concrete types
        /// resolve to a new instance on each call.
        /// </summary>
        public static IUnityContainer Container { get; } = new UnityContainer();

        public static NotificationManager Notification { get; private set; }

        /// <summary>
        /// Null until code elsewhere assigns a hub connection.
        /// </summary>
        public static HubConnection Connection { get; set; }

        public static Serilog.ILogger SignalRLogger { get; private set; }

        // Turned on when the login response names no branch: the dashboard then offers the branch picker.
        public static bool BranchSelectionVisible { get; set; }

        // Server root typed in at the login, without a trailing "/".
        public static string BaseAddress => crystal.erp.desktop.Properties.Settings.Default.BaseAddress?.TrimEnd('/');

        public static T Resolve<T>() => Container.Resolve<T>();

        public static void LogError(Exception ex) => Log.Error(ex, ex.Message);

        public static void LogInfo(string message) => Log.Information(message);

        protected override void OnStartup(StartupEventArgs e)
        {
            // Amount boxes update their value on every key: let "12." stay on screen while the user types 12.5.
            FrameworkCompatibilityPreferences.KeepTextBoxDisplaySynchronizedWithTextProperty = false;
            base.OnStartup(e);

            // With a daily interval Serilog inserts the date into "log-.txt", so each day gets its
            // own file under Logs beside the executable.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Information()
                .WriteTo.File(Path.Combine(AppContext.BaseDirectory, "Logs", "log-.txt"), rollingInterval: RollingInterval.Day)
                .CreateLogger();
            SignalRLogger = Log.ForContext("SourceContext", "SignalR");
            ApiClient.Logger = Log.ForContext("SourceContext", "Api");

            DispatcherUnhandledException += (s, args) =>
            {
                LogError(args.Exception);
                // Marking it handled keeps the application running; the error is only logged.
                args.Handled = true;
            };
            TaskScheduler.UnobservedTaskException += (s, args) =>
            {
                LogError(args.Exception);
                // SetObserved marks the fault as seen; it is only logged.
                args.SetObserved();
            };

            Notification = new NotificationManager();
            // The event may fire on any thread; Dispatcher.Invoke shows the toast on the UI
            // thread.
            GlobalApiError.OnError += message =>
                Dispatcher.Invoke(() => Notification.Show("Error", message, NotificationType.Error));

            CrystalDatabase.Instance.GenerateTables();

            // Publishers and listeners resolve these without a name: they must share one instance.
            Container.RegisterSingleton<TableOrderEventDispatcher>();
            Container.RegisterSingleton<TableOrderTransferEventDispatcher>();
            Container.RegisterSingleton<CancelReasonEventDispatcher>();
            Container.RegisterSingleton<SplitAddRemarksEventDispatcher>();

            new LoginView().Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Log.CloseAndFlush();
            base.OnExit(e);
        }
    }
}
