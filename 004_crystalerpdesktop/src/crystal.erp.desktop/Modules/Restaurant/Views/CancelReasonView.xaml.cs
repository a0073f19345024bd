/*
 * Shows a dialog listing cancellation reasons fetched from the restaurant API, and when one is
 * tapped hands it to the shared CancelReasonStore and closes the dialog with a true result. The
 * view builds its own view model and starts the fetch on Loaded, while the refresh command repeats
 * the fetch with refresh set. An IsBusy guard keeps fetches from overlapping.
 */
using crystal.erp.desktop.Modules.Restaurant.Stores;
using Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Windows.Input;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Views;
using Crystal.Erp.Contracts.EndPoints;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Notification.Wpf;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class CancelReasonView : BaseView
    {
        /// <summary>
        /// Created once in the constructor and also set as DataContext, so the bindings and the
        /// Loaded handler use the same instance.
        /// </summary>
        readonly CancelReasonViewModel _vm;
        public CancelReasonView()
        {
            InitializeComponent();
            DataContext = _vm = new();
            Loaded += CancelReasonView_Loaded;
        }

        /// <summary>
        /// An event handler, hence async void; GetCancelReasonsAsync catches and logs its own
        /// exceptions.
        /// </summary>
        private async void CancelReasonView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.GetCancelReasonsAsync();
        }
    }


    public partial class CancelReasonViewModel : ObservableBase
    {
        /// <summary>
        /// The chosen reason is passed on through this store rather than returned from the dialog.
        /// </summary>
        readonly CancelReasonStore _cancelReasonStore;
        [ObservableProperty]
        ObservableCollection<CancelReasonResponseApiModel> cancelReasons;
        public CancelReasonViewModel()
        {
            _cancelReasonStore = App.Resolve<CancelReasonStore>();

            // Passes refresh: true, which is forwarded unchanged to the request handler.
            RefreshCommand = new Command(async () =>
            {
                await GetCancelReasonsAsync(refresh: true);
            });
            CancelReasonTappedCommand =
                new Command<CancelReasonResponseApiModel>(reason =>
                {
                    HandleCancelReasonTapped(reason);
                });
        }
        public ICommand CancelReasonTappedCommand { get; }

        /// <summary>
        /// Publishes the reason and sets DialogResult only when an active CancelReasonView is
        /// found; the store is notified before the dialog result is set.
        /// </summary>
        private void HandleCancelReasonTapped(CancelReasonResponseApiModel reason)
        {
            CancelReasonView? activeWindow = WindowHelper.GetActiveWindowOfType<CancelReasonView>();
            if (activeWindow != null)
            {
                _cancelReasonStore.NotifySelected(reason);
                activeWindow.DialogResult = true; // Signal success
            }
        }

        /// <summary>
        /// DataLoaded is cleared on every call, even one skipped because a load is already running,
        /// and becomes true only after a successful fetch.
        /// </summary>
        public async Task GetCancelReasonsAsync(bool refresh = false)
        {
            DataLoaded = false;
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;

                var result = await ApiRequestHandler.MakeApiRequestForListAsync<CancelReasonResponseApiModel?>(url: "/Restaurant/api/cancel-reason", RequestMethod.GET, errorHandling: true, refresh: refresh);
                // On failure the message is shown and the current CancelReasons list is left as it
                // was.
                if (!result.Success)
                {
                    App.Notification.Show("Error", result.Message, NotificationType.Error);
                    return;
                }
                // Replaces the whole collection rather than changing the existing one.
                CancelReasons = new ObservableCollection<CancelReasonResponseApiModel>(result.Result);
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                // Errors are only logged, with no notification; IsBusy is still reset in finally.
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
