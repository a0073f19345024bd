/*
 * Tracks and changes the open restaurant and inventory shifts for the dashboard. Start commands
 * prompt for an opening amount, post a create request and then reload that shift's state from the
 * API. End commands ask for confirmation before posting a close request; closing the restaurant
 * shift also prints a cashier report. CheckBusinessShiftAsync refreshes both shifts concurrently,
 * and the restaurant check stores the orderShiftId that the restaurant close request later uses.
 * The start and end operations share the IsBusy flag, so only one of them runs at a time.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Inventory;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift.Create;
using Crystal.Erp.Contracts.ApiModel.Sales.OrderShift;
using Crystal.Erp.Contracts.EndPoints;
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using System.Windows.Input;
using System.Windows.Media;
using Command = crystal.erp.desktop.Helpers.Command;

namespace crystal.erp.desktop.Features.Dashboard.Contents
{
    public partial class BusinessShiftContentViewModel : ObservableObject
    {
        /// <summary>
        /// Full detail of the open restaurant shift, replaced on each successful restaurant check;
        /// its cash balances and payment items are copied into the properties below.
        /// </summary>
        [ObservableProperty]
        private RestaurantOrderShiftResponseApiModel orderShiftResponse;

        /// <summary>
        /// Copy of the open shift's PaymentMethodItems, taken as a new list on each successful
        /// restaurant check.
        /// </summary>
        [ObservableProperty]
        private List<RestaurantOrderShiftPaymentMethodItemApiModel> detailedPaymentMethod;

        /// <summary>
        /// Guard shared by all four start and end operations: while one is in flight, calling any
        /// of them returns at once without doing anything.
        /// </summary>
        [ObservableProperty]
        private bool isBusy;

        /// <summary>
        /// The generated setter also raises change notifications for the derived status text and
        /// colour, so the bindings follow the flag.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(RestaurantShiftStatusBackgroundColor))]
        [NotifyPropertyChangedFor(nameof(RestaurantShiftStatus))]
        public bool restaurantShiftStarted;

        /// <summary>
        /// Changes here and in the closing balance re-raise RestaurantTransactionBalance, which is
        /// computed rather than stored.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(RestaurantTransactionBalance))]
        public decimal restaurantOpeningBalance;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(RestaurantTransactionBalance))]
        public decimal restaurantClosingBalance;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(InventoryShiftStatus))]
        [NotifyPropertyChangedFor(nameof(InventoryShiftStatusBackgroundColor))]
        public bool inventoryShiftStarted;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(InventoryTransactionBalance))]
        public decimal inventoryOpeningBalance;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(InventoryTransactionBalance))]
        public decimal inventoryClosingBalance;

        /// <summary>
        /// Starts from the saved restaurant printer setting as resolved by PrinterHelper.
        /// </summary>
        private string _restaurantReportPrinter = PrinterHelper.GetSelectedPrinter(Properties.Settings.Default.RestaurantReportPrinterSetting);
        public string RestaurantReportPrinter
        {
            get => _restaurantReportPrinter;
            set
            {
                _restaurantReportPrinter = value;
                // Each assignment is also written back to the application settings.
                Properties.Settings.Default.RestaurantReportPrinterSetting = value;
            }
        }

        public string RestaurantShiftStatus => !RestaurantShiftStarted ? "NotStarted" : "Started";

        public Brush RestaurantShiftStatusBackgroundColor => !RestaurantShiftStarted ? Brushes.Red : Brushes.Green;

        /// <summary>
        /// Closing minus opening, e.g. opening 1000 and closing 1500 gives 500; it goes negative
        /// when closing is below opening.
        /// </summary>
        public decimal RestaurantTransactionBalance => RestaurantClosingBalance - RestaurantOpeningBalance;

        /// <summary>
        /// Unlike the restaurant printer, this starts from the raw saved setting with no helper
        /// lookup.
        /// </summary>
        private string _inventoryReportSetting = Properties.Settings.Default.InventoryReportPrinterSetting;

        public string InventoryReportSetting
        {
            get => _inventoryReportSetting;
            set
            {
                _inventoryReportSetting = value;
                Properties.Settings.Default.InventoryReportPrinterSetting = value;
            }
        }

        public string InventoryShiftStatus => !InventoryShiftStarted ? "Not Started" : "Started";

        public Brush InventoryShiftStatusBackgroundColor => !InventoryShiftStarted ? Brushes.Red : Brushes.Green;

        public decimal InventoryTransactionBalance => InventoryClosingBalance - InventoryOpeningBalance;

        public ICommand StartRestaurantShiftCommand { get; }

        public ICommand EndRestaurantShiftCommand { get; }

        public ICommand StartInventoryShiftCommand { get; }

        public ICommand EndInventoryShiftCommand { get; }

        /// <summary>
        /// Set while CheckBusinessShiftAsync is awaiting, so a second call made during that wait
        /// returns without checking.
        /// </summary>
        public bool IsBusinessCheckInProgress { get; set; }

        /// <summary>
        /// Id of the open restaurant shift, set by CheckRestaurantShiftAsync and used to build the
        /// close endpoint in EndRestaurantShiftAsync.
        /// </summary>
        public long orderShiftId;

        public BusinessShiftContentViewModel()
        {
            // Start commands run the async work directly; the end commands go through a
            // confirmation dialog first.
            StartRestaurantShiftCommand = new Command(async () => await StartRestaurantShiftAsync());
            EndRestaurantShiftCommand = new Command(EndRestaurantShift);
            StartInventoryShiftCommand = new Command(async () => await StartInventoryShiftAsync());
            EndInventoryShiftCommand = new Command(EndInventoryShift);
        }

        /// <summary>
        /// Prompts for the opening cash, creates the shift, then reloads its state so orderShiftId
        /// and the balances are filled in. Cancelling the prompt or getting a failed response
        /// returns with nothing changed, and finally still clears IsBusy.
        /// </summary>
        private async Task StartRestaurantShiftAsync()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                var prompt = UserInterfaceHelpers.Prompt("Restaurant Shift starting amount", "Enter amount", null, "OK", null, Controls.PromptType.Numeric);
                if (prompt.IsCanceled)
                    return;

                // long.Parse on the branch id and decimal.Parse on the prompt text throw on
                // non-numeric input; the catch below logs that and the shift is not created.
                var response = await ApiClient.PostAsync<InventoryShiftResponseApiModel>("/Restaurant/api/order-shift",
                    new RestaurantOrderShiftCreateRequestApiModel()
                    {
                        BranchId = long.Parse(UserSettings.BranchId),
                        ShiftStartingAmount = decimal.Parse(prompt.Value)
                    }, "application/json");

                if (!response.IsSuccess)
                    return;

                RestaurantShiftStarted = true;
                // The success notice only appears if this reload completes; if it throws, the
                // exception is logged instead.
                await CheckRestaurantShiftAsync();

                App.Notification.Show("Success", "Restaurant shift started successfully!", Notification.Wpf.NotificationType.Success);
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
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                var prompt = UserInterfaceHelpers.Prompt("Inventory Shift starting amount", "Enter amount", null, "OK", null, Controls.PromptType.Numeric);
                if (prompt.IsCanceled)
                    return;

                // Unlike the restaurant request, this request body takes the branch id as the raw
                // string from UserSettings.
                var response = await ApiClient.PostAsync<InventoryShiftResponseApiModel>("/api/shift/inventory",
                    new SalesOrderShiftCreateRequestApiModel()
                    {
                        ShiftStartingAmount = decimal.Parse(prompt.Value),
                        BranchId = UserSettings.BranchId,
                    }, "application/json");

                if (!response.IsSuccess)
                    return;

                // Set before the reload so the status shows as started even if the reload later
                // fails.
                InventoryShiftStarted = true;
                await CheckInventoryShiftAsync();

                App.Notification.Show("Success", "Inventory shift started successfully!", Notification.Wpf.NotificationType.Success);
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
        /// Closes the restaurant shift identified by orderShiftId and prints the cashier report
        /// built from the close response.
        /// </summary>
        private async Task EndRestaurantShiftAsync()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;

                var response = await ApiClient.PostAsync<RestaurantOrderShiftResponseApiModel>(RestaurantEndPoint.CloseRestaurantOrderShift(orderShiftId), new { }, "application/json");
                if (!response.IsSuccess)
                    return;

                // Only cleared on success; a failed close leaves the shift shown as started.
                RestaurantShiftStarted = false;

                App.Notification.Show("Success", "Restaurant shift ended successfully!", Notification.Wpf.NotificationType.Success);

                // Printing happens after the success notice, so a print failure is logged while
                // the shift stays closed.
                var reportString = new Modules.Restaurant.Print.CashierReport(response.Result);
                reportString.Print(RestaurantReportPrinter);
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

        private async Task EndInventoryShiftAsync()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;

                // No id is sent; the close request contains no shift id.
                var response = await ApiClient.PostAsync<InventoryShiftResponseApiModel>("/api/shift/inventory/close", new { }, "application/json");

                // State and the notice are applied inside RunOnMainThread after the await.
                UserInterfaceHelpers.RunOnMainThread(() =>
                {
                    if (!response.IsSuccess)
                        return;

                    InventoryShiftStarted = false;

                    App.Notification.Show("Success", "Inventory Shift ended successfully!", Notification.Wpf.NotificationType.Success);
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
        /// The close request runs only from the Yes callback; choosing No performs no request.
        /// </summary>
        private void EndRestaurantShift()
        {
            UserInterfaceHelpers.Alert("End Restaurant Shift?", "Are you sure you want to end restaurant shift?", "Yes", async () =>
            {
                await EndRestaurantShiftAsync();
            }, "No");
        }

        private void EndInventoryShift()
        {
            UserInterfaceHelpers.Alert("End Inventory Shift?", "Are you sure you want to end inventory shift?", "Yes", async () =>
            {
                await EndInventoryShiftAsync();
            }, "No");
        }

        /// <summary>
        /// Asks for the open restaurant shifts of this branch and user, then loads the first one's
        /// details. A failed first request leaves the current state untouched.
        /// </summary>
        private async Task CheckRestaurantShiftAsync()
        {
            var resp = await ApiClient.GetAsync<List<RestaurantOrderShiftCreateResponseApiModel>>(RestaurantEndPoint.GetCurrentRestaurantOrderShift(long.Parse(UserSettings.BranchId), UserSettings.UserId, "Open"));

            if (!resp.IsSuccess)
                return;

            // An empty list means no open shift, so the status is reset to not started.
            if (resp.Result.Count != 0)
            {
                // Only the first open shift is used when more than one is returned.
                var res = resp.Result.FirstOrDefault();
                if (res is not null)
                {
                    orderShiftId = res.OrderShiftId;
                    var orderShiftResponse = await ApiClient.GetAsync<RestaurantOrderShiftResponseApiModel>(RestaurantEndPoint.GetOrderShiftSingleEndPoint(orderShiftId));
                    // If the detail request fails, orderShiftId has already been updated but the
                    // balances and flag keep their previous values.
                    if (!orderShiftResponse.IsSuccess)
                        return;
                    OrderShiftResponse = orderShiftResponse.Result;
                    RestaurantShiftStarted = true;
                    RestaurantOpeningBalance = OrderShiftResponse.InitialCashBalance;
                    RestaurantClosingBalance = OrderShiftResponse.FinalCashBalance;
                    DetailedPaymentMethod = OrderShiftResponse.PaymentMethodItems.ToList();
                }
            }
            else
            {
                RestaurantShiftStarted = false;
            }
        }

        private async Task CheckInventoryShiftAsync()
        {
            // Returns the current inventory shift; a null result means none is open.
            var resp = await ApiClient.GetAsync<InventoryShiftResponseApiModel>("/api/shift/inventory");

            // The result is applied on the UI thread; a failed response changes nothing.
            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                if (!resp.IsSuccess)
                    return;
                var response = resp.Result;
                if (response is not null)
                {
                    InventoryShiftStarted = true;
                    InventoryOpeningBalance = response.ShiftOpeningAmount;
                    InventoryClosingBalance = response.ShiftClosingAmount;
                }
                else
                {
                    InventoryShiftStarted = false;
                }
            });
        }

        /// <summary>
        /// Runs both checks and logs any failure instead of letting it reach the caller.
        /// </summary>
        public async Task CheckBusinessShiftAsync()
        {
            if (IsBusinessCheckInProgress)
                return;
            // Both checks begin running as the list is built; Task.WhenAll only waits for them to
            // finish.
            var checks = new List<Task>
            {
                 CheckRestaurantShiftAsync(),
                 CheckInventoryShiftAsync(),
            };
            var checkTask = Task.WhenAll(checks);

            try
            {
                IsBusinessCheckInProgress = true;

                await checkTask;
            }
            catch (Exception ex)
            {
                // Awaiting WhenAll rethrows only the first failure, while checkTask.Exception
                // aggregates every failure, so it is logged when present.
                if (checkTask.Exception != null)
                    App.LogError(checkTask.Exception);
                else
                    App.LogError(ex);
            }
            finally
            {
                // Cleared whether the checks succeed or fail, so later checks can run again.
                IsBusinessCheckInProgress = false;
            }
        }
    }
}
