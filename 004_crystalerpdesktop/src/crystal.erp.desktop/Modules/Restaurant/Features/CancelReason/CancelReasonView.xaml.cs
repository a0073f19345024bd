/*
 * Shows a dialog of cancel reasons fetched from the restaurant API and reports the one the user
 * taps. The view starts the fetch when it loads, and the view model fills CancelReasons. A tap
 * passes the reason to the CancelReasonEventDispatcher and then closes the dialog with a true
 * result. IsBusy keeps fetches from overlapping, and DataLoaded marks a successful load.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Features.CancelReason
{
    public partial class CancelReasonView : BaseView
    {
        private readonly CancelReasonViewModel _vm;
        public CancelReasonView()
        {
            InitializeComponent();
            DataContext = _vm = new CancelReasonViewModel();
            Loaded += CancelReasonView_Loaded;
        }

        private async void CancelReasonView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.GetCancelReasonsAsync();
        }
    }

    public partial class CancelReasonViewModel : ObservableBase
    {
        private readonly CancelReasonEventDispatcher _cancelReasonStore;
        [ObservableProperty]
        public ObservableCollection<CancelReasonResponseApiModel> cancelReasons;
        public CancelReasonViewModel()
        {
            _cancelReasonStore = App.Resolve<CancelReasonEventDispatcher>();
            RefreshCommand = new Command(async () => await GetCancelReasonsAsync(true));
            CancelReasonTappedCommand = new Command<CancelReasonResponseApiModel>(reason => HandleCancelReasonTapped(reason));
        }

        public ICommand CancelReasonTappedCommand { get; }

        private void HandleCancelReasonTapped(CancelReasonResponseApiModel reason)
        {
            // A tap only takes effect while a CancelReasonView is the active window; otherwise
            // nothing is notified.
            var view = WindowHelper.GetActiveWindowOfType<CancelReasonView>();
            if (view != null)
            {
                _cancelReasonStore.NotifySelected(reason);
                // Listeners are notified before the close, while the dialog is still up; setting
                // DialogResult closes a window opened with ShowDialog.
                view.DialogResult = true;
            }
        }

        public async Task GetCancelReasonsAsync(bool refresh = false)
        {
            DataLoaded = false;
            // A call made while another fetch is running returns at once, with DataLoaded already
            // cleared.
            if (IsBusy) return;

            try
            {
                IsBusy = true;
                var response = await ApiHelper.ApiClient.GetAsync<List<CancelReasonResponseApiModel>>(
                    $"/Restaurant/api/cancel-reason"
                );

                // On a failed response the previous list is kept and DataLoaded stays false.
                if (!response.IsSuccess)
                    return;

                CancelReasons = new ObservableCollection<CancelReasonResponseApiModel>(response.Result);
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, because the caller is an async void Loaded
                // handler; finally always clears IsBusy.
                App.LogError(ex);
            }
            finally { IsBusy = false; }
        }
    }
}
