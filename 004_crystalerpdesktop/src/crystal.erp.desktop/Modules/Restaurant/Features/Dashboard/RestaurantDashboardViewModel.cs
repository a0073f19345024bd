/*
 * Runs the restaurant dashboard: it loads the table groups and the figures for the current order
 * shift from the API, and loads them again whenever local dispatcher events or SignalR hub
 * messages report changes to orders, checkouts, cancellations or the menu. Nearly every trigger
 * ends in Refresh, which queues LoadDashboardDataAsync on the UI thread, where an IsBusy check
 * drops a load that overlaps one already running. A table tap either opens or brings forward a
 * billing window for that table, or, while a transfer is in progress, picks a source table and
 * then a destination table. The constructor subscribes to events and hub messages, and Dispose
 * removes those subscriptions.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Kot;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Table;
using Crystal.Erp.Contracts.ApiModel.Restaurant.TableGroup;
using Crystal.Erp.Contracts.EndPoints;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Models;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.Features.Billing;
using crystal.erp.desktop.Modules.Restaurant.Features.CancelRequestList;
using crystal.erp.desktop.Modules.Restaurant.Features.Customer;
using crystal.erp.desktop.Modules.Restaurant.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Modules.Restaurant.Views.PrinterSetting;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.Invoice;
using crystal.erp.desktop.Views;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Dashboard
{
    public partial class RestaurantDashboardViewModel : ObservableBase
    {
        /// <summary>
        /// Each Value is compared with a table's ReservationStatus in GetTableGroupsAsync, except
        /// "all", which turns the status filter off.
        /// </summary>
        public ObservableCollection<ComboPair> TableStatus { get; set; } = new()
        {
            new ComboPair("All", "all"),
            new ComboPair("Reserved", RestaurantTable.ReservationStatusActive),
            new ComboPair("Vacant", RestaurantTable.ReservationStatusInactive)
        };
        /// <summary>
        /// Every assignment writes the value to application settings and shows a success notice,
        /// even when the value has not changed.
        /// </summary>
        public bool ShowDepartments
        {
            get => showDepartments;
            set
            {
                showDepartments = value;
                Properties.Settings.Default.ShowDepartments = value;
                App.Notification.Show("Success", "Settings updated successfully!", Notification.Wpf.NotificationType.Success);
            }
        }
        /// <summary>
        /// Keeps the handles returned by Connection.On so Dispose can unregister each hub handler.
        /// </summary>
        private readonly List<IDisposable> _signalRSubscriptions = new();

        /// <summary>
        /// Holds the source table picked during a transfer; it is null until the first pick and is
        /// reset by ResetAboutToTransferTableStatus.
        /// </summary>
        private RestaurantTableViewModel _aboutToTransferTable;
        private readonly TableOrderTransferEventDispatcher _tableOrderTransferEventDispatcher;
        private readonly TableOrderEventDispatcher _tableOrderEventDispatcher;
        private bool showDepartments = Properties.Settings.Default.ShowDepartments;

        /// <summary>
        /// ExpectedSalesAmount is derived as TotalSalesAmount + PendingCheckoutAmount. For example,
        /// 1200 in sales plus 300 still pending gives 1500.
        /// </summary>
        [ObservableProperty] private decimal openingBalance = 0;
        [ObservableProperty] private decimal totalSalesAmount = 0;
        [ObservableProperty] private decimal pendingCheckoutAmount = 0;
        [ObservableProperty] private decimal expectedSalesAmount = 0;
        [ObservableProperty] private ComboPair selectedTableStatus;
        [ObservableProperty] private bool tableTransferInProgress = false;
        [ObservableProperty] private string transferMessage;
        [ObservableProperty] private ObservableCollection<RestaurantTableGroupViewModel> tableGroups = new();

        public RestaurantDashboardViewModel()
        {
            // The backing field is still null here, so OnSelectedTableStatusChanged sees a null
            // oldValue and does not trigger a refresh during construction.
            SelectedTableStatus = TableStatus.First();

            _tableOrderTransferEventDispatcher = App.Resolve<TableOrderTransferEventDispatcher>();
            _tableOrderTransferEventDispatcher.Transfered += _tableOrderTransferEventDispatcher_Transfered;

            _tableOrderEventDispatcher = App.Resolve<TableOrderEventDispatcher>();
            _tableOrderEventDispatcher.OrderSaved += _tableOrderEventDispatcher_OrderSaved;
            _tableOrderEventDispatcher.CheckoutCompleted += _tableOrderEventDispatcher_CheckoutCompleted;
            _tableOrderEventDispatcher.OrderCancelled += _tableOrderEventDispatcher_OrderCancelled;

            // OrderCreated and OrderChanged share one handler, which prints KOTs first and then
            // refreshes.
            _signalRSubscriptions.Add(App.Connection.On<TableOrderResponseApiModel>("OrderCreated", HandleOrderCreatedOrUpdatedAsync));
            _signalRSubscriptions.Add(App.Connection.On<TableOrderResponseApiModel>("OrderChanged", HandleOrderCreatedOrUpdatedAsync));
            _signalRSubscriptions.Add(App.Connection.On("OrderClosed", Refresh));
            // The invoice payload is ignored; a checkout only causes a reload.
            _signalRSubscriptions.Add(App.Connection.On<RestaurantInvoiceResponseApiModel>("OrderCheckedOut", _ => Refresh()));

            _signalRSubscriptions.Add(App.Connection.On<OrderItemCancellationRequestApiResponseModel>("OrderItemCancelApproved", ShowOrderItemCancellationApprovedMessage));
            _signalRSubscriptions.Add(App.Connection.On<OrderItemCancellationRequestApiResponseModel>("OrderItemCancelRejected", ShowOrderItemCancellationRejectedMessage));
            _signalRSubscriptions.Add(App.Connection.On("NonChargeableCheckoutApproved", ShowNonChargeableCheckoutApprovedNotification));
            _signalRSubscriptions.Add(App.Connection.On("NonChargeableCheckoutRejected", ShowNonChargeableCheckoutRejectedNotification));

            _signalRSubscriptions.Add(App.Connection.On("MenuItemChanged", Refresh));
            _signalRSubscriptions.Add(App.Connection.On("MenuGroupChanged", Refresh));
        }

        /// <summary>
        /// The null check skips the first assignment made in the constructor, so only a user's
        /// change of filter reloads the tables.
        /// </summary>
        partial void OnSelectedTableStatusChanged(ComboPair oldValue, ComboPair newValue)
        {
            if (oldValue != null) _ = Refresh();
        }

        private void _tableOrderEventDispatcher_OrderSaved()
        {
            _ = Refresh();
        }

        private void _tableOrderTransferEventDispatcher_Transfered()
        {
            _ = Refresh();
        }

        private void _tableOrderEventDispatcher_OrderCancelled()
        {
            _ = Refresh();
        }

        private void _tableOrderEventDispatcher_CheckoutCompleted()
        {
            _ = Refresh();
        }

        [RelayCommand]
        private void OrderItemCancellationNotificationTapped()
        {
            _ = WindowHelper.OpenWindow<OrderItemCancellationRequestView>("Cancellation Request List", true);
        }

        [RelayCommand]
        private void InvoicePrinterSettingTapped()
        {
            _ = WindowHelper.OpenWindow<InvoicePrinterSettingView>("Invoice Printer Settings", true);
        }

        [RelayCommand]
        private void KotPrintSettingTapped()
        {
            _ = WindowHelper.OpenWindow<KotPrinterSettingView>("KOT | Settings", true);
        }

        [RelayCommand]
        private void GotoCustomerList()
        {
            _ = WindowHelper.PushWindow("Customer List", new CustomerListView(-1));
        }

        private async Task HandleOrderCreatedOrUpdatedAsync(TableOrderResponseApiModel order)
        {
            try
            {
                // Collects the KOT numbers whose print flag is set and passes them to the print
                // helper together with all order items.
                var printedKotNos = order.Kot.Where(a => a.IsKotPrinted).Select(a => a.KotNo).ToList();
                // A minimal table is built from the order; a null TableId becomes 0 through
                // GetValueOrDefault.
                await KotPrintHelper.PrintTableOrderItems(order.OrderItems, order.TableOrderId, new RestaurantTable
                {
                    Name = order.TableResponseApiModel?.Name,
                    BranchName = order.TableResponseApiModel?.BranchName,
                    TableId = order.TableId.GetValueOrDefault(),
                }, printedKotNos);

                await Refresh();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }

        /// <summary>
        /// Refresh returns as soon as the load is queued on the main thread, so the concurrency
        /// guard covers only that queuing. The IsBusy check in LoadDashboardDataAsync is what stops
        /// loads from overlapping. Direct calls to Refresh also bypass the command's guard.
        /// </summary>
        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task Refresh()
        {
            UserInterfaceHelpers.RunOnMainThread(async () => await LoadDashboardDataAsync());
        }

        [RelayCommand]
        private void KotPrintHistoryClear()
        {
            // The clear runs only when the user picks Yes; No has no action.
            UserInterfaceHelpers.Alert("Are you sure?",
                                        "You want to clear KOT Print history?",
                                        "Yes",
                                        () =>
                                        {
                                            CrystalDatabase.Instance.DeleteTable<KotPrintHistoryDbModel>();
                                            CrystalDatabase.Instance.GenerateTables();
                                            App.Notification.Show("Success", "KOT Print history cleared", Notification.Wpf.NotificationType.Success);
                                        },
                                        "No",
                                        null,
                                        true,
                                        AlertType.Information);
        }

        [RelayCommand]
        private void KotPrinterSettingClear()
        {
            UserInterfaceHelpers.Alert("Are you sure?",
                                       "You want to clear KOT Print settings?",
                                       "Yes",
                                       () =>
                                       {
                                           CrystalDatabase.Instance.DeleteTable<RestaurantSectionPrinterDbModel>();
                                           CrystalDatabase.Instance.GenerateTables();
                                           App.Notification.Show("Success", "KOT Print settings cleared", Notification.Wpf.NotificationType.Success);
                                       },
                                       "No",
                                       null,
                                       true,
                                       AlertType.Information);
        }

        [RelayCommand]
        private void TableTransferTapped()
        {
            // Counts the tables in all displayed groups, after the status filter has been applied.
            // One visible table in total blocks the transfer, while two tables in different groups
            // allow it.
            if (TableGroups.SelectMany(x => x.Tables).Count() < 2)
            {
                App.Notification.Show("Cannot transfer table",
                    "Because there is only one table in this group",
                    Notification.Wpf.NotificationType.Error);
                return;
            }

            // A second press during an active transfer shows an alert instead of restarting the
            // selection, so the chosen source table is kept.
            if (TableTransferInProgress)
            {
                UserInterfaceHelpers.Alert("Table transfer in progress", "Please undo or transfer the table to continue", "OK", null, "Cancel", null, false, AlertType.Information);
                return;
            }

            // From here on, TableTapped treats taps as source and destination picks instead of
            // opening billing.
            TableTransferInProgress = true;
            TransferMessage = "Table Transfer in Progress. Please Select a Source Table";
        }

        [RelayCommand]
        private void TableTapped(RestaurantTableViewModel table)
        {
            // A tap on the table already chosen as source is ignored, so the source and the
            // destination cannot be the same table.
            if (table.IsReadyToTransfer) return;
            if (TableTransferInProgress)
            {
                // The first tap during a transfer marks the source and greys it out; the second
                // tap opens the transfer view with both tables.
                if (_aboutToTransferTable == null)
                {
                    _aboutToTransferTable = table;
                    table.IsReadyToTransfer = true;
                    table.BackgroundColor = (Brush)Application.Current.Resources["ToolTipGray"];
                    TransferMessage = "Table Transfer in Progress. Please Select a Destination Table";
                }
                else
                {
                    WindowHelper.PushWindow("Table Transfer", new TableTransferView(_aboutToTransferTable, table), true, false);
                    // The selection is reset as soon as the transfer view opens. The dashboard
                    // reloads later through the Transfered event, not here.
                    ResetAboutToTransferTableStatus();
                }
                return;
            }

            // Billing windows are named by table id, so tapping the same table again activates and
            // maximizes the open window instead of creating a second one.
            var windowName = $"Table{table.Id}";

            var existingWindow = WindowHelper.FindWindowByName(windowName);

            if (existingWindow == null)
            {
                WindowHelper.PushWindow("Billing | " + table.Name, new BillingView(table), false, false, windowName);
            }
            else
            {
                existingWindow.Activate();
                existingWindow.WindowState = WindowState.Maximized;
            }
        }

        [RelayCommand]
        private void CancelTableTransfer()
        {
            ResetAboutToTransferTableStatus();
        }

        /// <summary>
        /// Ends transfer mode and restores the source table's colour: red if it is pending,
        /// otherwise the Primary resource.
        /// </summary>
        private void ResetAboutToTransferTableStatus()
        {
            TableTransferInProgress = false;
            if (_aboutToTransferTable != null)
            {
                _aboutToTransferTable.BackgroundColor = _aboutToTransferTable.IsPending ? Brushes.Red : (Brush)Application.Current.Resources["Primary"];
                _aboutToTransferTable.IsReadyToTransfer = false;
                _aboutToTransferTable = null;
            }
        }

        public async Task LoadDashboardDataAsync()
        {
            // Returns at once while a load is running. IsBusy is set before the first await, on
            // the same thread, so two loads queued on the main thread cannot both pass this check.
            if (IsBusy) return;

            DataLoaded = false;
            // Both requests start here, before the try block, and run concurrently.
            Task[] tasks = { GetTableGroupsAsync(), CheckOrderShiftAsync() };
            var whenAllTask = Task.WhenAll(tasks);
            try
            {
                IsBusy = true;
                await whenAllTask;
                DataLoaded = true;
            }
            catch (Exception e)
            {
                // Awaiting WhenAll rethrows only the first failure. The task's Exception is an
                // AggregateException holding every failure, so when both requests fail, both get
                // logged.
                if (whenAllTask.Exception != null)
                    App.LogError(whenAllTask.Exception);
                else
                    App.LogError(e);
            }
            finally
            {
                // Because IsBusy is cleared in finally, a failed load does not block later
                // refreshes; DataLoaded stays false after a failure.
                IsBusy = false;
            }
        }

        private async Task GetTableGroupsAsync()
        {
            // The branch id is stored as text, parsed as a long and then narrowed to int. A
            // non-numeric value throws, and LoadDashboardDataAsync logs it.
            var res = await ApiClient.GetAsync<List<RestaurantTableGroupResponseApiModel>>(RestaurantEndPoint.GetTableGroupUrl((int)long.Parse(UserSettings.BranchId)));

            if (res.IsSuccess)
            {
                // The groups are rebuilt on the main thread because TableGroups is an observable
                // collection changed in place.
                UserInterfaceHelpers.RunOnMainThread(() =>
                {
                    // By default any table with a positive id passes. Choosing a status replaces
                    // this filter with an exact ReservationStatus match.
                    Func<RestaurantTableResponseApiModel, bool> filterTable = x => x.TableId > 0;
                    if (SelectedTableStatus.Value != "all")
                    {
                        filterTable = x => x.ReservationStatus == SelectedTableStatus.Value;
                    }

                    // A group is kept when any of its tables passes the filter, and only its
                    // ACTIVE tables are then shown. A group whose only matching table is inactive
                    // appears with no tables.
                    var groups = res.Result.Where(x => x.Tables.Any(filterTable)).Select(x => new RestaurantTableGroupViewModel
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Tables = new ObservableCollection<RestaurantTableViewModel>(
                                x.Tables.Where(filterTable).Where(a => a.Status == "ACTIVE").Select(t => new RestaurantTableViewModel
                                {
                                    Id = t.TableId,
                                    Status = t.ReservationStatus,
                                    Total = t.TableOrderTotalAmount,
                                    BranchName = t.BranchName,
                                    Name = t.Name,
                                    BranchId = t.BranchId,
                                })),
                    });
                    // The collection is cleared and refilled instead of replaced, so bindings keep
                    // the same instance. The lazy query is enumerated only in the loop below.
                    TableGroups?.Clear();
                    foreach (var item in groups)
                    {
                        TableGroups?.Add(item);
                    }
                });
            }
        }

        private async Task CheckOrderShiftAsync()
        {
            // The two requests are awaited one after the other. The pending total is used only
            // when the shift request succeeds.
            var res = await ApiClient.GetAsync<List<RestaurantOrderShiftCreateResponseApiModel>>(RestaurantEndPoint.GetCurrentRestaurantOrderShift(long.Parse(UserSettings.BranchId), UserSettings.UserId, "Open"));
            var pendingRes = await ApiClient.GetAsync<OrderPendingCheckoutTotalResponseApiModel>(RestaurantEndPoint.GetOrderTotalPendingCheckoutAmount(UserSettings.BranchId));

            if (res.IsSuccess)
            {
                UserInterfaceHelpers.RunOnMainThread(() =>
                {
                    var shift = res.Result;
                    if (shift != null && shift.Count > 0)
                    {
                        // Only the first returned shift is used, and its closing amount is shown
                        // as total sales. A null pending result counts as 0.
                        var first = shift.FirstOrDefault();
                        OpeningBalance = first.OrderShiftOpeningAmount;
                        TotalSalesAmount = first.OrderShiftClosingAmount;
                        PendingCheckoutAmount = pendingRes.Result?.PendingOrderTotal ?? 0;
                        ExpectedSalesAmount = TotalSalesAmount + PendingCheckoutAmount;
                    }
                    else
                    {

                        // No open shift for this user and branch: both buttons close the active
                        // window.
                        UserInterfaceHelpers.Alert("Order shift not started",
                                                    "Please start the shift before continue",
                                                    "OK", () => { WindowHelper.CloseActiveWindow(); },
                                                    "Cancel", () => { WindowHelper.CloseActiveWindow(); },
                                                    false,
                                                    AlertType.Error);
                    }
                });
            }
        }

        [RelayCommand]
        private void InvoiceList()
        {
            WindowHelper.PushWindow("Invoice List", new InvoiceListView());
        }
        private void ShowOrderItemCancellationApprovedMessage(OrderItemCancellationRequestApiResponseModel orderItem)
        {
            // An approved or rejected cancellation reuses the cancellation handler to reload the
            // tables before the notice is shown.
            _tableOrderEventDispatcher_OrderCancelled();
            App.Notification.Show("Approved", orderItem.OrderItem + " cancellation approved.", Notification.Wpf.NotificationType.Success);
        }

        private void ShowOrderItemCancellationRejectedMessage(OrderItemCancellationRequestApiResponseModel orderItem)
        {
            _tableOrderEventDispatcher_OrderCancelled();
            App.Notification.Show("Rejected", orderItem.OrderItem + " cancellation rejected.", Notification.Wpf.NotificationType.Error);
        }

        private void ShowNonChargeableCheckoutApprovedNotification()
        {
            App.Notification.Show("Approved", "Non Chargeable checkout Approved.", Notification.Wpf.NotificationType.Success);
            // The returned task is not awaited; the reload is only queued on the main thread.
            Refresh();
        }
        private void ShowNonChargeableCheckoutRejectedNotification()
        {
            App.Notification.Show("Rejected", "Non Chargeable checkout Rejected.", Notification.Wpf.NotificationType.Error);
            Refresh();
        }

        /// <summary>
        /// Detaches every dispatcher handler, because each subscription keeps a reference to this
        /// instance and would keep refreshing it after the view is gone.
        /// </summary>
        public override void Dispose()
        {
            _tableOrderTransferEventDispatcher.Transfered -= _tableOrderTransferEventDispatcher_Transfered;
            _tableOrderEventDispatcher.OrderSaved -= _tableOrderEventDispatcher_OrderSaved;
            _tableOrderEventDispatcher.CheckoutCompleted -= _tableOrderEventDispatcher_CheckoutCompleted;
            _tableOrderEventDispatcher.OrderCancelled -= _tableOrderEventDispatcher_OrderCancelled;
            foreach (var subscription in _signalRSubscriptions)
            {
                subscription.Dispose();
            }
            // Clearing the list means a second Dispose finds no hub handles left to dispose.
            _signalRSubscriptions.Clear();
        }
    }
}
