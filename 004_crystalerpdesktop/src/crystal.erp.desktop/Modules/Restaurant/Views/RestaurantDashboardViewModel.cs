/*
 * Runs the restaurant dashboard: it loads table groups and the current order shift from the API
 * into observable properties, and opens billing, report, printer and settings windows from
 * commands. The constructor builds the commands, registers three stores as container singletons,
 * resolves the table transfer store and subscribes to server SignalR events, most of which end in
 * Refresh, which reloads the data on the UI thread. Table transfer is a small state machine:
 * UpdateTableTransferStatus starts it, the first tapped table becomes the source, the second opens
 * TableTransferView, and ResetAboutToTransferTableStatus clears the state. Dispose detaches the
 * store event and every SignalR handler registered in the constructor.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Modules.Restaurant.Views.PrinterSetting;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.Invoice;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.OrderItemCancellation;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.OrderShiftDetail;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.SplitBill;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.TransactionDetail;
using crystal.erp.desktop.Modules.Restaurant.Views.Settings.Lookup;
using crystal.erp.desktop.Models;
using crystal.erp.desktop.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using crystal.erp.desktop.Enums;
using crystal.erp.desktop.Modules.Restaurant.Models.Database;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Modules.Restaurant.Views.Settings;
using Crystal.Erp.Contracts.ApiModel.Restaurant;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Info = crystal.erp.desktop.Modules.Restaurant.Views.Settings.Info;
using crystal.erp.desktop.Modules.Restaurant.Controls;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation;
using crystal.erp.desktop.Modules.Restaurant.Helpers.Events;
using crystal.erp.desktop.Modules.Restaurant.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Helpers.SignalR;
using crystal.erp.desktop.Modules.Restaurant.Views.CancelRequestList;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.AutoCancelOrderLog;
using crystal.erp.desktop.Modules.Restaurant.Views.Report.OrderItemVoidLog;
using Microsoft.AspNetCore.SignalR.Client;
using Notification.Wpf;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class RestaurantDashboardViewModel : ObservableBase
    {
        /// <summary>
        /// Starts from the saved application setting; the ShowDepartments setter writes each change
        /// back to that setting.
        /// </summary>
        private bool _showDepartments = Settings.Default.ShowDepartments;
        [ObservableProperty]
        public decimal openingBalance;
        [ObservableProperty]
        public decimal closingBalance;
        [ObservableProperty]
        public decimal pendingBalance;

        [ObservableProperty]
        public ComboPair selectedTableStatus;

        [ObservableProperty]
        public bool tableTransferInProgress;

        /// <summary>
        /// Each Value is compared with a table's ReservationStatus in GetTableGroupsAsync; "all" is
        /// the one value that turns the status filter off.
        /// </summary>
        public ObservableCollection<ComboPair> TableStatus { get; set; } = new()
        {
            new("All", "all"),
            new("Reserved", "RESERVED"),
            new("Vacant", "NOTRESERVED")
        };

        [ObservableProperty]
        public ObservableCollection<RestaurantTableGroupViewModel> tableGroups = new();
        /// <summary>
        /// Source table chosen during a transfer; it stays null until the first tap after transfer
        /// mode starts, and is cleared by ResetAboutToTransferTableStatus.
        /// </summary>
        private RestaurantTableViewModel _aboutToTransferTable;
        private readonly TableTransferStore _tableTransferStore;
        /// <summary>
        /// Holds the registrations returned by Connection.On so Dispose can remove every handler
        /// this instance added.
        /// </summary>
        private readonly List<IDisposable> _signalRSubscriptions = new();
        [ObservableProperty]
        private string transferMessage;

        public bool ShowDepartments
        {
            get => _showDepartments;
            // Shows the success notification on every assignment, even when the new value equals
            // the old one.
            set
            {
                _showDepartments = value;
                Settings.Default.ShowDepartments = value;
                App.Notification.Show("Success", "Settings updated successfully!", NotificationType.Success);
            }
        }

        public ICommand TableTappedCommand { get; }
        public ICommand UpdateTableTransferStatusCommand { get; }
        public ICommand CancelTableTransferCommand { get; }
        public ICommand KotPrinterSettingTappedCommand { get; }
        public ICommand ClearKotPrintHistoryCommand { get; }
        public ICommand InvoiceTappedCommand { get; }
        public ICommand InvoicePrinterSettingTappedCommand { get; }
        public ICommand NotificationClickedCommand { get; }
        public ICommand HandleKotPrinterSettingClearCommand { get; }
        [RelayCommand]
        async Task GotoCustomerList()
        {
            WindowHelper.PushWindow("Customer List", new CustomerListView(-1));
        }
        public RestaurantDashboardViewModel()
        {
            // Starts on the "All" entry so the first load shows every table with a positive id.
            SelectedTableStatus = TableStatus.First();
            CancelTableTransferCommand = new Command(ResetAboutToTransferTableStatus);
            TableTappedCommand = new Command<RestaurantTableViewModel>(table => { HandleTableTapped(table); });
            // The command ignores its parameter; the tapped table is not used to start a transfer.
            UpdateTableTransferStatusCommand =
                new Command<RestaurantTableViewModel>(() => { UpdateTableTransferStatus(); });
            // Awaits the load directly rather than going through Refresh, so it runs on whichever
            // thread invokes the command.
            RefreshCommand = new Command(async _ => await LoadDashboardDataAsync());
            KotPrinterSettingTappedCommand = new Command(_ =>
            {
                WindowHelper.OpenWindow<KotPrinterSettingView>("KOT | Settings");
            });
            ClearKotPrintHistoryCommand = new Command(HandleKotPrintHistoryClear);
            InvoicePrinterSettingTappedCommand = new Command(_ => WindowHelper.OpenWindow<InvoicePrinterSettingView>("Invoice Printer Settings"));
            NotificationClickedCommand = new Command(_ => WindowHelper.OpenWindow<OrderItemCancellationRequestView>("Cancellation Request List"));
            InvoiceTappedCommand = new Command(_ => GotoInvoiceListPage());
            HandleKotPrinterSettingClearCommand = new Command(_ => HandleKotPrinterSettingClear());


            // Registered as singletons so every resolve of these stores from the container returns
            // one shared instance, which lets a Transfered event raised through that instance
            // reach the handler attached below.
            App.Container.RegisterType<TableTransferStore>(TypeLifetime.Singleton);
            App.Container.RegisterType<CancelReasonStore>(TypeLifetime.Singleton);
            App.Container.RegisterType<SplitAddRemarksStore>(TypeLifetime.Singleton);


            _tableTransferStore = App.Resolve<TableTransferStore>();


            // A finished transfer reloads the dashboard; the handler is removed again in Dispose.
            _tableTransferStore.Transfered += _tableTransferStore_Transfered;
            // A new order first has its items printed as a KOT and is then followed by a reload.
            _signalRSubscriptions.Add(App.Connection.On<OrderCreateRequestApiModel>(
                "OrderCreated",
                async order =>
                {
                    await HandleOrderReceivedAsync(order);
                }));

            // The invoice payload is not read; a checkout only triggers a reload.
            _signalRSubscriptions.Add(App.Connection.On<InvoiceResponseApiModel>(
                "OrderCheckedOut", invoice =>
                {
                    Refresh();
                }));

            _signalRSubscriptions.Add(App.Connection.On<OrderItemCancellationRequestApiResponseModel>(
                "OrderItemCancelApproved", orderItem =>
                {
                    ShowOrderItemCancellationApprovedMessage(orderItem);
                }));

            _signalRSubscriptions.Add(App.Connection.On<OrderItemCancellationRequestApiResponseModel>(
                "OrderItemCancelRejected", orderItem =>
                {
                    ShowOrderItemCancellationRejectedMessage(orderItem);
                }));

            // These events carry no payload, so the handlers are parameterless.
            _signalRSubscriptions.Add(App.Connection.On("NonChargeableCheckoutApproved", ShowNonChargeableCheckoutApprovedNotification));
            _signalRSubscriptions.Add(App.Connection.On("NonChargeableCheckoutRejected", ShowNonChargeableCheckoutRejectedNotification));
            
            // All four change events are handled the same way, by a full reload of tables and
            // shift data.
            _signalRSubscriptions.Add(App.Connection.On("MenuItemChanged", Refresh));
            _signalRSubscriptions.Add(App.Connection.On("MenuGroupChanged", Refresh));
            _signalRSubscriptions.Add(App.Connection.On("OrderChanged", Refresh));
            _signalRSubscriptions.Add(App.Connection.On("OrderClosed", Refresh));
        }



        /// <summary>
        /// Builds a CafeTable from the order's table data for the KOT print. If
        /// TableResponseApiModel is null, Name and BranchName become null. The reload runs only
        /// after printing succeeds; an exception from printing is logged and the reload is skipped
        /// for that order.
        /// </summary>
        private async Task HandleOrderReceivedAsync(OrderCreateRequestApiModel order)
        {
            try
            {
                // Print KOT
                await KotPrintHelper.PrintTableOrderItems(
                    order.OrderItems,
                    order.TableOrderId,
                    new CafeTable
                    {
                        Name = order.TableResponseApiModel?.Name!,
                        BranchName = order.TableResponseApiModel?.BranchName,
                        Id = order.TableId
                    }
                );
                Refresh();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }
        private void _tableOrderStore_CheckoutCompleted() => Refresh();
        /// <summary>
        /// Called by both the cancellation approved and rejected handlers so the table totals
        /// reflect the outcome.
        /// </summary>
        private void _tableOrderStore_OrderCanceled() => Refresh();

        // Helper to run LoadDashboardDataAsync on UI thread
        private void Refresh()
        {
            // SignalR callbacks can arrive off the UI thread, so the reload is dispatched to the
            // main thread, where IsBusy and DataLoaded are set. The caller does not wait for the
            // load to finish.
            UserInterfaceHelpers.RunOnMainThread(async () =>
            {
                await LoadDashboardDataAsync();
            });
        }

        private void _tableOrderStore_OrderSaved() => Refresh();
        private void _tableTransferStore_Transfered()
        {
            Refresh();
        }

        private void HandleKotPrintHistoryClear()
        {
            UserInterfaceHelpers.Alert("Are you sure?", "You want to clear KOT Print history?", "Yes", () =>
            {
                // Runs only when the user answers Yes; the history table is dropped and
                // GenerateTables is called right after it.
                CrystalDatabase.Instance.DeleteTable<KotPrintHistoryModel>();
                CrystalDatabase.Instance.GenerateTables();
                App.Notification.Show("Success", "KOT Print history cleared", NotificationType.Success);
            }, "No", null, true, AlertType.Information);
        }

        void HandleKotPrinterSettingClear()
        {
            UserInterfaceHelpers.Alert("Are you sure?", "You want to clear KOT Print settings?", "Yes", () =>
            {
                // Same sequence as the history clear, applied to the section printer mappings.
                CrystalDatabase.Instance.DeleteTable<RestaurantSectionPrinterModel>();
                CrystalDatabase.Instance.GenerateTables();
                App.Notification.Show("Success", "KOT Print settings cleared", NotificationType.Success);
            }, "No", null, true, AlertType.Information);
        }
        private void UpdateTableTransferStatus()
        {
            // Counts tables across every loaded group after the status filter, not within one
            // group. Two groups holding one table each give a count of 2 and pass; a single group
            // with one table stops here.
            if (TableGroups.SelectMany(x => x.Tables).Count() < 2)
            {
                App.Notification.Show("Cannot transfer table", "Because there is only one table in this group",
                    NotificationType.Error);
                return;
            }

            // A second start while a transfer is already running is refused, so the chosen source
            // table is not lost.
            if (TableTransferInProgress)
            {
                UserInterfaceHelpers.Alert("Table transfer in progress",
                    "Please undo or transfer the table to continue", "OK", null, "Cancel", null, false,
                    AlertType.Information);
                return;
            }

            // Enters transfer mode; the next table tap is taken as the source.
            TableTransferInProgress = true;
            TransferMessage = "Table Transfer in Progress. Please Select a Source Table";
        }

        private void HandleTableTapped(RestaurantTableViewModel table)
        {
            // Tapping the table already marked as source does nothing, so the source can never
            // also be picked as the destination.
            if (table.IsReadyToTransfer) return;

            if (TableTransferInProgress)
            {
                // First tap in transfer mode: remember the table as source and grey it out.
                if (_aboutToTransferTable == null)
                {
                    _aboutToTransferTable = table;
                    table.IsReadyToTransfer = true;
                    table.BackgroundColor = (Brush)Application.Current.Resources["ToolTipGray"];
                    TransferMessage = "Table Transfer in Progress. Please Select a Destination Table";
                }
                else
                {
                    // Second tap: opens the transfer dialog with the source and destination, then
                    // clears transfer mode at once. The dashboard reload after the actual move
                    // comes from the store's Transfered event, not from here.
                    WindowHelper.PushWindow("Table Transfer", new TableTransferView(_aboutToTransferTable, table), true, false, null);
                    ResetAboutToTransferTableStatus();
                }
            }
            else
            {
                // The window name is derived from the table id, e.g. id 12 gives "Table12", so
                // tapping a table whose billing window is already open brings that window forward
                // instead of opening a second one.
                var tag = $"Table{table.Id}";
                var existingWindow = WindowHelper.FindWindowByName(tag);
                if (existingWindow == null)
                {
                    WindowHelper.PushWindow("Billing | " + table.Name, new BillingView(table), false, false, tag);
                }
                else
                {
                    existingWindow.Activate();
                    existingWindow.WindowState = WindowState.Maximized;
                }
            }
        }

        private void ResetAboutToTransferTableStatus()
        {
            TableTransferInProgress = false;
            if (_aboutToTransferTable != null)
            {
                // Restores the source table's colour: red when it has a pending order, otherwise
                // the Primary brush resource.
                _aboutToTransferTable.BackgroundColor = _aboutToTransferTable.IsPending
                    ? Brushes.Red
                    : (Brush)Application.Current.Resources["Primary"]!;
                _aboutToTransferTable.IsReadyToTransfer = false;
                _aboutToTransferTable = null;
            }
        }

        public async Task LoadDashboardDataAsync()
        {
            // DataLoaded is cleared before the busy check, so a call rejected because a load is
            // running still leaves DataLoaded false until that running load sets it again.
            DataLoaded = false;
            if (IsBusy) return;
            // Both requests start as soon as the array is built, before IsBusy is set, and run
            // concurrently.
            var tasks = new[] { GetTableGroupsAsync(), CheckOrderShiftAsync() };
            var t = Task.WhenAll(tasks);
            try
            {
                IsBusy = true;
                await t;
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                // Awaiting WhenAll rethrows only the first failure; t.Exception is the
                // AggregateException holding failures from both requests, so it is logged instead
                // when present.
                if (t.Exception != null) App.LogError(t.Exception);
                else App.LogError(ex);
            }
            finally
            {
                // Always reset, so a failed load does not block later reloads.
                IsBusy = false;
            }
        }

        private async Task GetTableGroupsAsync()
        {
            // BranchId is stored as text and parsed to long, then cast to int; a non-numeric value
            // throws, and the exception reaches LoadDashboardDataAsync's catch.
            var res = await ApiRequestHandler.MakeApiRequestForListAsync<RestaurantTableGroupResponseApiModel>(
                RestaurantEndPoint.GetTableGroupUrl((int)long.Parse(UserSettings.BranchId)));

            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                // On a failed response an error alert is shown and the existing TableGroups are
                // left untouched.
                if (res.Status != HttpStatusCode.OK)
                {
                    UserInterfaceHelpers.Alert("Error", res.Message, "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }

                // Default filter keeps every table with a positive id; a specific status such as
                // "RESERVED" keeps only tables whose ReservationStatus equals it.
                Func<RestaurantTableResponseApiModel, bool> filterTable = x => x.Id > 0;
                if (SelectedTableStatus.Value != "all")
                {
                    filterTable = x => x.ReservationStatus == SelectedTableStatus.Value;
                }

                // Groups with no table passing the filter are dropped entirely. The query is lazy
                // and is enumerated in the foreach below.
                var tableGroups = res.Result!.Where(x => x.Tables.Any(filterTable)).Select(
                    x => new RestaurantTableGroupViewModel
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Tables = new ObservableCollection<RestaurantTableViewModel>(
                            x.Tables.Where(filterTable).Select(t => new RestaurantTableViewModel
                            {
                                Id = t.Id,
                                Status = t.ReservationStatus,
                                Total = t.TableOrderTotalAmount,
                                BranchName = t.BranchName,
                                Name = t.Name,
                                BranchId = t.BranchId
                            }))
                    });

                // The collection is cleared and refilled rather than replaced, so the view keeps
                // its binding to the same instance.
                TableGroups?.Clear();

                foreach (var group in tableGroups)
                {
                    TableGroups?.Add(group);
                }
            });
        }

        private async Task CheckOrderShiftAsync()
        {
            // The shift request and the pending total request run one after the other, not in
            // parallel.
            var args = await ApiRequestHandler
                .MakeApiRequestForListAsync<Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift.RestaurantOrderShiftCreateResponseApiModel>(
                    RestaurantEndPoint.GetCurrentRestaurantOrderShift(
                        long.Parse(UserSettings.BranchId), UserSettings.UserId, "Open"));

            var pendingRes = await ApiRequestHandler.MakeApiRequestAsync<OrderPendingCheckoutTotalResponseApiModel>(
                RestaurantEndPoint
                    .GetOrderTotalPendingCheckoutAmount(UserSettings.BranchId));

            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                // Only the shift response status is checked; a failed pending request leaves
                // Result null and the pending balance shows 0.
                if (args.Status != HttpStatusCode.OK)
                {
                    UserInterfaceHelpers.Alert("Error", args.Message, "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }

                var list = args.Result!;
                if (list != null && list.Count > 0)
                {
                    // Only the first open shift returned is used for the balances.
                    var shift = list.FirstOrDefault();
                    OpeningBalance = shift!.OrderShiftOpeningAmount;
                    ClosingBalance = shift.OrderShiftClosingAmount;
                    PendingBalance = pendingRes.Result?.PendingOrderTotal ?? 0;
                }
                else
                {
                    // With no open shift, both alert buttons close the active window, so the
                    // dashboard cannot be used until a shift is started.
                    UserInterfaceHelpers.Alert("Order shift not started",
                        "Please start the shift before continue",
                        "OK",
                        () => WindowHelper.CloseActiveWindow(),
                        "Cancel",
                        () => WindowHelper.CloseActiveWindow(),
                        false,
                        AlertType.Error);
                }
            });
        }

        private void GotoInvoiceListPage()
        {
            WindowHelper.PushWindow("Invoice List", new InvoiceListView());
        }
        private void ShowOrderItemCancellationApprovedMessage(OrderItemCancellationRequestApiResponseModel orderItem)
        {
            // Reloads tables so totals reflect the approved cancellation before the message
            // appears.
            _tableOrderStore_OrderCanceled();
            App.Notification.Show("Approved", orderItem.OrderItem + " cancellation approved.", NotificationType.Success);
        }

        private void ShowOrderItemCancellationRejectedMessage(OrderItemCancellationRequestApiResponseModel orderItem)
        {
            _tableOrderStore_OrderCanceled();
            App.Notification.Show("Rejected", orderItem.OrderItem + " cancellation rejected.", NotificationType.Error);
        }

        private void ShowNonChargeableCheckoutApprovedNotification()
        {
            App.Notification.Show("Approved", "Non Chargeable checkout Approved.", NotificationType.Success);
            // Reload so table totals and statuses reflect the approved checkout.
            Refresh();
        }
        private void ShowNonChargeableCheckoutRejectedNotification()
        {
            App.Notification.Show("Rejected", "Non Chargeable checkout Rejected.", NotificationType.Error);
            Refresh();
        }

        /// <summary>
        /// Detaches the store event and the server handlers so a disposed dashboard is no longer
        /// refreshed by transfers or SignalR events.
        /// </summary>
        public override void Dispose()
        {
            _tableTransferStore.Transfered -= _tableTransferStore_Transfered;
            foreach (var subscription in _signalRSubscriptions)
            {
                subscription.Dispose();
            }
            _signalRSubscriptions.Clear();
        }
    }
}
