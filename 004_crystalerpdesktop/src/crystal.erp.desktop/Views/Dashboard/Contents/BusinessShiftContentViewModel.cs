/*
 * Shows and controls two independent business shifts for the branch in UserSettings: a restaurant
 * shift and an inventory shift. Each shift has a start path (numeric prompt, POST, then a re-check
 * that reloads its balances) and an end path (confirmation alert, close request, status reset).
 * Each also has a check path that reads the current shift from the API, and
 * CheckBusinessShiftAsync runs both check paths together to fill the view. The start and end
 * methods share the IsBusy flag, so one called while another is running returns at once.
 * orderShiftId, set by the restaurant check, is the id the restaurant close request uses.
 */
using Crystal.Erp.Contracts.ApiModel.Inventory;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift.Create;
using Crystal.Erp.Contracts.ApiModel.Sales.OrderShift;
using Crystal.Erp.Contracts.EndPoints;
using Crystal.Erp.Desktop;
using Crystal.ERP.Desktop.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows.Input;
using crystal.erp.desktop.Helpers;
using System.Net;
using crystal.erp.desktop.Controls;
using Notification.Wpf;
using Notification.Wpf.Constants;
using System.Windows.Media;
using crystal.erp.desktop.Properties;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    public partial class BusinessShiftContentViewModel : ObservableObject
    {
        /// <summary>
        /// Id of the open restaurant order shift, assigned only in CheckRestaurantShiftAsync and
        /// read by EndRestaurantShiftAsync to build the close URL; it stays 0 until that check
        /// finds an open shift.
        /// </summary>
        public long orderShiftId;
        /// <summary>
        /// The initial restaurant printer is resolved from the saved setting through PrinterHelper,
        /// while the inventory one below is taken from its setting as stored.
        /// </summary>
        private string _restaurantReportPrinter = PrinterHelper.GetSelectedPrinter(Settings.Default.RestaurantReportPrinterSetting);
        private string _inventoryReportSetting = Settings.Default.InventoryReportPrinterSetting;

        // Observable properties
        [ObservableProperty]
        private RestaurantOrderShiftResponseApiModel orderShiftResponse;

        /// <summary>
        /// Payment method breakdown of the loaded restaurant shift, copied from
        /// OrderShiftResponse.PaymentMethodItems by the restaurant check.
        /// </summary>
        [ObservableProperty]
        private List<RestaurantOrderShiftPaymentMethodItemApiModel> detailedPaymentMethod;

        /// <summary>
        /// Shared guard for the two start and two end operations; each returns early while it is
        /// true and clears it in its finally block.
        /// </summary>
        [ObservableProperty]
        private bool isBusy;

        /// <summary>
        /// Listing the derived properties makes a change here also notify the bound status text and
        /// brush, which have no backing fields of their own.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(RestaurantShiftStatusBackgroundColor), nameof(RestaurantShiftStatus))]
        public bool restaurantShiftStarted;

        /// <summary>
        /// Both balances notify RestaurantTransactionBalance because that value is computed from
        /// them on every read.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(RestaurantTransactionBalance))]
        public decimal restaurantOpeningBalance;

        [ObservableProperty, NotifyPropertyChangedFor(nameof(RestaurantTransactionBalance))]
        public decimal restaurantClosingBalance;

        /// <summary>
        /// Same notification pattern as the restaurant flag, for the inventory status text and
        /// brush.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(InventoryShiftStatus), nameof(InventoryShiftStatusBackgroundColor))]
        public bool inventoryShiftStarted;

        [ObservableProperty, NotifyPropertyChangedFor(nameof(InventoryTransactionBalance))]
        public decimal inventoryOpeningBalance;

        [ObservableProperty, NotifyPropertyChangedFor(nameof(InventoryTransactionBalance))]
        public decimal inventoryClosingBalance;

        // Public properties
        public string RestaurantReportPrinter
        {
            get => _restaurantReportPrinter;
            set
            {
                // The value is kept in the field and also copied into Settings.Default as given,
                // without passing through PrinterHelper as the initial value did.
                _restaurantReportPrinter = value;
                Settings.Default.RestaurantReportPrinterSetting = value;
            }
        }

        public string RestaurantShiftStatus => RestaurantShiftStarted ? "Started" : "NotStarted";

        public Brush RestaurantShiftStatusBackgroundColor => RestaurantShiftStarted ? Brushes.Green : Brushes.Red;

        /// <summary>
        /// Closing minus opening, for example an opening of 100 and a closing of 250 gives 150; it
        /// goes negative when the closing balance is lower.
        /// </summary>
        public decimal RestaurantTransactionBalance => RestaurantClosingBalance - RestaurantOpeningBalance;


        public string InventoryReportSetting
        {
            get => _inventoryReportSetting;
            set
            {
                // Mirrors the restaurant printer setter: the field and
                // Settings.Default.InventoryReportPrinterSetting are set to the same value.
                _inventoryReportSetting = value;
                Settings.Default.InventoryReportPrinterSetting = value;
            }
        }

        public string InventoryShiftStatus => InventoryShiftStarted ? "Started" : "Not Started";

        public Brush InventoryShiftStatusBackgroundColor => InventoryShiftStarted ? Brushes.Green : Brushes.Red;
        /// <summary>
        /// Computed like the restaurant balance, from the inventory opening and closing amounts.
        /// </summary>
        public decimal InventoryTransactionBalance => InventoryClosingBalance - InventoryOpeningBalance;

        // Commands
        public ICommand StartRestaurantShiftCommand { get; }
        public ICommand EndRestaurantShiftCommand { get; }
        public ICommand StartInventoryShiftCommand { get; }
        public ICommand EndInventoryShiftCommand { get; }

        /// <summary>
        /// Start commands call their async methods directly; end commands only open a confirmation
        /// alert, and the close request runs from that alert's Yes action.
        /// </summary>
        public BusinessShiftContentViewModel()
        {
            StartRestaurantShiftCommand = new Command(async () => await StartRestaurantShiftAsync());
            EndRestaurantShiftCommand = new Command(EndRestaurantShift);
            StartInventoryShiftCommand = new Command(async () => await StartInventoryShiftAsync());
            EndInventoryShiftCommand = new Command(EndInventoryShift);
        }

        private async Task StartRestaurantShiftAsync()
        {
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                // Cancelling the prompt returns without any request, and the finally block still
                // clears IsBusy.
                var promptResult = UserInterfaceHelpers.Prompt("Restaurant Shift starting amount", "Enter amount", null, "OK", null, PromptType.Numeric);
                if (promptResult.IsCanceled)
                {
                    return;
                }

                // BranchId is parsed from its string setting to long, and the prompt text to
                // decimal; text that does not parse throws, which the catch below only logs.
                var apiResponse = await ApiRequestHandler.MakeApiRequestAsync<InventoryShiftResponseApiModel>(
                    url: $"/Restaurant/api/order-shift",
                    method: RequestMethod.POST,
                    body: new RestaurantOrderShiftCreateRequestApiModel
                    {
                        BranchId = long.Parse(UserSettings.BranchId),
                        ShiftStartingAmount = decimal.Parse(promptResult.Value),
                    }
                );

                // Only HTTP 200 counts as success; any other status shows the API message and
                // leaves the shift flag unchanged.
                if (apiResponse.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", apiResponse.Message, NotificationType.Error);
                    return;
                }

                // The flag is set before the re-check, which then loads the shift id, balances and
                // payment items from the server.
                RestaurantShiftStarted = true;
                await CheckRestaurantShiftAsync();
                App.Notification.Show("Success", "Restaurant shift started successfully!", NotificationType.Success);
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task StartInventoryShiftAsync()
        {
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                var promptResult = UserInterfaceHelpers.Prompt("Inventory Shift starting amount", "Enter amount", null, "OK", null, PromptType.Numeric);
                if (promptResult.IsCanceled)
                {
                    return;
                }

                // Unlike the restaurant request, this body sends BranchId as the raw settings
                // string.
                var apiResponse = await ApiRequestHandler.MakeApiRequestAsync<InventoryShiftResponseApiModel>
                (
                    url: $"/api/shift/inventory",
                    method: RequestMethod.POST,
                    body: new SalesOrderShiftCreateRequestApiModel
                    {
                        ShiftStartingAmount = decimal.Parse(promptResult.Value),
                        BranchId = UserSettings.BranchId,
                    }
                );

                if (apiResponse.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", apiResponse.Message, NotificationType.Error);
                    return;
                }
                // As on the restaurant side, the re-check fills the opening and closing amounts
                // after the flag is set.
                InventoryShiftStarted = true;
                await CheckInventoryShiftAsync();
                App.Notification.Show("Success", "Inventory shift started successfully!", NotificationType.Success);
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task EndRestaurantShiftAsync()
        {
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                // Closes the shift identified by orderShiftId, sending an empty object as the
                // body.
                var apiResponse = await ApiRequestHandler.MakeApiRequestAsync<RestaurantOrderShiftResponseApiModel>(
                   url: RestaurantEndPoint.CloseRestaurantOrderShift(orderShiftId),
                   method: RequestMethod.POST,
                   body: new { }
                );


                if (apiResponse.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", apiResponse.Message, NotificationType.Error);
                    return;
                }
                // The shift is marked ended before printing, so an exception from the report or
                // printer is only logged, and the shift stays closed on the server.
                RestaurantShiftStarted = false;
                App.Notification.Show("Success", "Restaurant shift ended successfully!", NotificationType.Success);

                // The close response result is what the cashier report prints, sent to the printer
                // chosen in RestaurantReportPrinter.
                var report = new CashierReport(apiResponse.Result);
                report.Print(RestaurantReportPrinter);
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task EndInvetoryShiftAsync()
        {
            if (IsBusy) return;

            try
            {
                IsBusy = true;


                // Sends a GET to the close route with no body.
                var apiResponse = await ApiRequestHandler.MakeApiRequestAsync<InventoryShiftClosingResponseApiModel>
                (
                    url: $"/api/shift/inventory/close",
                    method: RequestMethod.GET
                );

                // The status check and the property updates both run inside the RunOnMainThread
                // callback.
                UserInterfaceHelpers.RunOnMainThread(() =>
                {
                    if (apiResponse.Status != HttpStatusCode.OK)
                    {
                        App.Notification.Show("Error", apiResponse.Message, NotificationType.Error);
                        return;
                    }
                    InventoryShiftStarted = false;
                    App.Notification.Show("Success", "Inventory Shift ended successfully!", NotificationType.Success);
                });
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Only the Yes action triggers the close request; No and the close button do nothing.
        /// </summary>
        private void EndRestaurantShift()
        {
            UserInterfaceHelpers.Alert(
               title: "End Restaurant Shift?",
               message: "Are you sure you want to end restaurant shift?",
               primaryActionText: "Yes",
               primaryActionClick: async () => await EndRestaurantShiftAsync(),
               secondaryActionText: "No",
               secondaryActionClick: null,
               showCloseButton: true,
               alertType: AlertType.Information);
        }

        private void EndInventoryShift()
        {
            UserInterfaceHelpers.Alert(
               title: "End Inventory Shift?",
               message: "Are you sure you want to end inventory shift?",
               primaryActionText: "Yes",
               primaryActionClick: async () => await EndInvetoryShiftAsync(),
               secondaryActionText: "No",
               secondaryActionClick: null,
               showCloseButton: true,
               alertType: AlertType.Information);
        }

        /// <summary>
        /// Uses two requests: a list of this branch and user's shifts filtered by "Open", then the
        /// full record of the first one by its id.
        /// </summary>
        private async Task CheckRestaurantShiftAsync()
        {
            var apiResponse = await ApiRequestHandler.MakeApiRequestForListAsync<RestaurantOrderShiftCreateResponseApiModel>(
                url: RestaurantEndPoint.GetCurrentRestaurantOrderShift(long.Parse(UserSettings.BranchId), UserSettings.UserId, "Open"),
                method: RequestMethod.GET
            );

            if (apiResponse.Status != HttpStatusCode.OK)
            {
                App.Notification.Show("Error", apiResponse.Message, NotificationType.Error);
                return;
            }

            // When several open shifts are returned, only the first is used; an empty list marks
            // the restaurant shift as not started.
            if (apiResponse.Result.Count > 0)
            {
                var order = apiResponse.Result.FirstOrDefault();
                if (order is not null)
                {
                    orderShiftId = order.OrderShiftId;
                    var orderShift = await ApiRequestHandler.MakeApiRequestAsync<RestaurantOrderShiftResponseApiModel>(
                       url: RestaurantEndPoint.GetOrderShiftSingleEndPoint(orderShiftId),
                       method: RequestMethod.GET
                    );

                    // This second call is judged by its Success flag rather than by the HTTP
                    // status code.
                    if (!orderShift.Success)
                    {
                        App.Notification.Show("Error", orderShift.Message, NotificationType.Error);
                        return;
                    }
                    OrderShiftResponse = orderShift.Result;
                    RestaurantShiftStarted = true;
                    // Setting both balances also refreshes RestaurantTransactionBalance through
                    // the notifications declared on the fields.
                    RestaurantOpeningBalance = OrderShiftResponse.InitialCashBalance;
                    RestaurantClosingBalance = OrderShiftResponse.FinalCashBalance;
                    // ToList copies the items into the list type the observable property holds.
                    DetailedPaymentMethod = OrderShiftResponse.PaymentMethodItems.ToList();
                }
            }
            else
            {
                // Only the empty-list case resets the flag; error paths above return and keep
                // whatever state was shown before.
                RestaurantShiftStarted = false;
            }
        }

        private async Task CheckInventoryShiftAsync()
        {
            // A single GET for the current inventory shift, whose result is null when none is
            // open.
            var apiResponse = await ApiRequestHandler.MakeApiRequestAsync<InventoryShiftResponseApiModel>(
            url: $"/api/shift/inventory",
            method: RequestMethod.GET);

            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                if (apiResponse.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", apiResponse.Message, NotificationType.Error);
                    return;
                }
                var data = apiResponse.Result;
                // For example, a returned shift with opening 500 and closing 620 sets the flag and
                // shows a transaction balance of 120.
                if (data is not null)
                {
                    InventoryShiftStarted = true;
                    InventoryOpeningBalance = data.ShiftOpeningAmount;
                    InventoryClosingBalance = data.ShiftClosingAmount;
                }
                else
                {
                    InventoryShiftStarted = false;
                }
            });
        }

        /// <summary>
        /// Refreshes both shift panels concurrently; it returns at once if an earlier check has not
        /// finished.
        /// </summary>
        public async Task CheckBusinessShiftAsync()
        {
            if (IsBusinessCheckInProgress) return;

            // Both checks start when the list is built, before the in-progress flag is set below.
            var tasks = new List<Task>
                {
                    CheckRestaurantShiftAsync(),
                    CheckInventoryShiftAsync(),
                };
            // WhenAll completes only after both checks finish, and it collects the failures of
            // both.
            var allTasks = Task.WhenAll(tasks);
            try
            {
                IsBusinessCheckInProgress = true;
                await allTasks;
            }
            catch (Exception ex)
            {
                // Awaiting rethrows only the first failure, so the aggregate exception is logged
                // when present, keeping errors from both checks.
                if (allTasks.Exception is not null)
                {
                    App.LogError(allTasks.Exception);
                    return;
                }
                App.LogError(ex);
            }
            finally
            {
                // Cleared whether the checks succeed or fail, so later calls can run again.
                IsBusinessCheckInProgress = false;
            }


        }

        /// <summary>
        /// A plain property without change notification, used only as the re-entry guard for
        /// CheckBusinessShiftAsync.
        /// </summary>
        public bool IsBusinessCheckInProgress { get; set; }
    }
}
