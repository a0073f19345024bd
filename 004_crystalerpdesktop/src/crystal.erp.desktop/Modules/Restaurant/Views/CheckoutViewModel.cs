/*
 * Drives checkout for one restaurant table's open order. It loads the order total and customer,
 * the active payment methods and the non-chargeable types concurrently. The cashier then splits
 * the payable amount across payment methods and submits either a chargeable checkout, which
 * returns a bill number, or a non-chargeable one tagged with a type. CalculateTotal derives
 * discount, VAT, taxable and payable amounts from Total and Discount and clears every tendered
 * amount, so anything entered earlier is lost when it runs again. On success, both checkout paths
 * notify the table's order store and close the active window.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;
using Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeableType;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Modules.Restaurant.Views;
using Notification.Wpf;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class CheckoutViewModel : ObservableBase
    {
        /// <summary>
        /// Takes the table whose open order is checked out, and wires the three commands to the
        /// async checkout handlers and the payment-method tap handler.
        /// </summary>
        public CheckoutViewModel(RestaurantTableViewModel table)
        {
            // Resolves the order store registered under a per-table name built from the table id,
            // so the checkout-complete notification reaches that table's store and no other.
            _tableOrderStore = App.Container.Resolve<TableOrderStore>($"Table{table.Id}");

            _table = table;
            NonChargeableCheckoutCommand = new Command(async _ =>
                await ProceedNonChargeableCheckoutAsync());

            ChargeableCheckoutCommand = new Command(async _ =>
                await ProceedChargeableCheckoutAsync());

            PaymentMethodTapCommand = new Command<PaymentMethodViewModel>(HandlePaymentMethodTap);
        }

        private readonly TableOrderStore _tableOrderStore;

        private RestaurantTableViewModel _table;

        /// <summary>
        /// The full customer record, set only when a lookup or the open order yields a customer;
        /// CustomerId, FullName and MobileNumber are also kept separately and are what the
        /// chargeable checkout sends.
        /// </summary>
        [ObservableProperty] private RestaurantCustomerResponseApiModel customer;

        [ObservableProperty]
        public ObservableCollection<NonChargeableTypeResponseApiModel> nonChargeableTypes;

        [ObservableProperty]
        public ObservableCollection<PaymentMethodViewModel> paymentMethods;

        [ObservableProperty]
        public decimal total;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(TableName))]
        public long orderId;

        /// <summary>
        /// Discount with the 1.13 factor divided out, rounded to two places; it is set by
        /// CalculateTotal and is not what the checkout request sends.
        /// </summary>
        [ObservableProperty]
        public decimal actualDiscount;

        [ObservableProperty]
        public decimal discount;

        [ObservableProperty]
        public decimal discountPercent;

        [ObservableProperty]
        public decimal vatAmount;

        /// <summary>
        /// Total minus Discount, rounded to two places; this is the amount payment methods must
        /// cover.
        /// </summary>
        [ObservableProperty]
        public decimal totalPayable;

        [ObservableProperty]
        public decimal taxable;

        [ObservableProperty]
        public string mobileNumber;

        [ObservableProperty]
        public string fullName;

        [ObservableProperty]
        public string address;

        [ObservableProperty]
        public decimal returnAmount;

        [ObservableProperty]
        public decimal tenderedAmount;

        public NonChargeableTypeResponseApiModel SelectedNonChargeableType { get; set; }
        public string TableName => _table.Name;
        public long CustomerId { get; set; }
        /// <summary>
        /// Amount still uncovered by non-credit tenders, never below zero; it is also used as the
        /// default value in the tap prompt.
        /// </summary>
        public decimal PendingAmount { get; set; }
        /// <summary>
        /// Set while a checkout request is in flight so a second click returns early instead of
        /// sending a duplicate PUT.
        /// </summary>
        public bool ChargeableCheckoutInProgress { get; set; }
        public bool NonChargeableCheckoutInProgress { get; set; }
        public string ChargeableCheckoutButtonText => !ChargeableCheckoutInProgress ? "Checkout" : "Checking out..";
        public string NonChargeableCheckoutButtonText => !NonChargeableCheckoutInProgress ? "Checkout" : "Checking out..";
        public ICommand NonChargeableCheckoutCommand { get; }
        public ICommand ChargeableCheckoutCommand { get; }
        public ICommand PaymentMethodTapCommand { get; }
        /// <summary>
        /// Sums tendered amounts over every method except those whose type is "credit"
        /// (case-insensitive), so credit entries never reduce the pending amount or produce change.
        /// </summary>
        public decimal TotalTenderedAmount => PaymentMethods.Where(x => x.Type.ToLowerInvariant() != "credit").Sum(x => x.TenderedAmount);

        /// <summary>
        /// Change owed is the surplus of non-credit tenders over TotalPayable, clamped at zero. For
        /// example, tendering 1200 against 1000 gives 200, and tendering 800 gives 0.
        /// </summary>
        public decimal TotalReturnAmount => TotalTenderedAmount - TotalPayable >= 0 ? TotalTenderedAmount - TotalPayable : 0;

        /// <summary>
        /// Prompts for an amount on the tapped method, prefilled with the pending amount. After
        /// validation, it stores the amount and re-derives all totals from the whole collection, so
        /// taps on several methods accumulate rather than overwrite each other.
        /// </summary>
        private void HandlePaymentMethodTap(PaymentMethodViewModel paymentMethod)
        {
            var result = UserInterfaceHelpers.Prompt($"Enter {paymentMethod.Name} amount\nPaid: Rs.{paymentMethod.TenderedAmount}", "Pending amount", PendingAmount.ToString(), "Add", null, PromptType.Numeric);
            if (result.IsCanceled) return;

            // Math.Abs turns a negative entry into its positive value.
            var value = Math.Abs(decimal.Parse(result.Value));
            // Credit needs a known customer, and CustomerId is 0 when none was found or loaded.
            if (paymentMethod.Type.ToLowerInvariant() == "credit" && CustomerId <= 0)
            {
                UserInterfaceHelpers.Alert("Not allowed", "Credit method is not allowed without a customer");
                return;
            }

            // Only cash may exceed TotalPayable, so change can arise only from a cash tender.
            if (paymentMethod.Type.ToLowerInvariant() != "cash" && value > TotalPayable)
            {
                App.Notification.Show("Maximum amount reached", $"For payment method {paymentMethod.Name.ToUpperInvariant()}. The limit is Rs.{TotalPayable}", type: NotificationType.Error);
                return;
            }

            paymentMethod.TenderedAmount = value;
            // TotalReturnAmount already reflects the new tendered value assigned above, because it
            // is computed live from PaymentMethods.
            paymentMethod.PaidAmount = value - TotalReturnAmount;
            TenderedAmount = TotalTenderedAmount;
            ReturnAmount = TotalReturnAmount;
            // Example: payable 1000 with 600 cash and 300 card gives pending 100; with 1200 cash,
            // pending is clamped to 0 and return is 200.
            PendingAmount = TotalPayable - TotalTenderedAmount >= 0 ? TotalPayable - TotalTenderedAmount : 0;

            // Only the cash method records the change amount. With 1200 cash against 1000 payable,
            // ReturnAmount is 200 and PaidAmount is 1000.
            if (paymentMethod.Type.ToLowerInvariant() == "cash")
            {
                paymentMethod.ReturnAmount = ReturnAmount;
                paymentMethod.PaidAmount = value - TotalReturnAmount;
            }
        }

        /// <summary>
        /// Runs a non-chargeable checkout in two requests. It first reads the branch's confirmation
        /// setting, then sends the PUT with the selected type id. A failure in either request shows
        /// the server message and leaves the window open.
        /// </summary>
        private async Task ProceedNonChargeableCheckoutAsync()
        {
            if (SelectedNonChargeableType == null)
            {
                UserInterfaceHelpers.Alert("Error", "Nonchargeable type is required");
                return;
            }

            if (NonChargeableCheckoutInProgress)
                return;

            try
            {
                NonChargeableCheckoutInProgress = true;

                var res = await ApiRequestHandler.MakeApiRequestAsync<NonChargeableOrderCheckoutConfirmationResponseApiModel>(
                    RestaurantEndPoint.NonChargeableOrderCheckoutConfirmationSettingUrl(long.Parse(UserSettings.BranchId)),
                    RequestMethod.GET);

                // A failed setting request stops here, before the checkout PUT is ever sent.
                if (res.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", res.Message, type: NotificationType.Error);
                    return;
                }

                var checkoutResult = await ApiRequestHandler.MakeApiRequestAsync<NonChargeableOrderCheckoutResponseApiModel>(
                    RestaurantEndPoint.GetNonChargeableOrderCheckoutUrl(OrderId),
                    RequestMethod.PUT,
                    null,
                    null,
                    string.Empty,
                    null,
                    true, true, false, false,
                    default,
                    null,
                    null,
                    40,
                    new NonChargeableOrderCheckoutRequestApiModel()
                    {
                        NonChargeableTypeId = SelectedNonChargeableType.Id
                    }
                );

                if (checkoutResult.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", checkoutResult.Message, type: NotificationType.Error);
                    return;
                }

                // The branch setting only decides the message: when confirmation is required, the
                // server-side checkout is reported as requested rather than complete. Both cases
                // proceed to notify the store and close the window.
                if (res.Result.ShouldShowConfirmation)
                {
                    App.Notification.Show("Requested", "NonChargeable Checkout requested");
                }
                else
                {
                    App.Notification.Show("Success", "Non chargeable checkout complete!", type: NotificationType.Success);
                }

                _tableOrderStore.NotifyCheckoutComplete();
                WindowHelper.CloseActiveWindow();
            }
            catch (Exception ex)
            {
                // Exceptions are logged but not shown to the user; the finally block still
                // re-enables the button.
                App.LogError(ex);
            }
            finally
            {
                NonChargeableCheckoutInProgress = false;
            }
        }

        /// <summary>
        /// Sends the chargeable checkout built from the customer fields and each payment method's
        /// tendered, paid and return amounts. On success, it opens a completion view showing the
        /// returned bill number.
        /// </summary>
        private async Task ProceedChargeableCheckoutAsync()
        {
            // A zero or negative total is refused here, and the alert points the user to the
            // non-chargeable path.
            if (Total <= 0)
            {
                UserInterfaceHelpers.Alert(
                    "Your total is 0",
                    "If you are intended to use non chargeable checkout then please use non chargeable checkout from left side panel",
                    "OK",
                    onOkButtonClick: null,
                    cancelButtonText: "Cancel",
                    onCancelButtonClick: null, false,
                    AlertType.Information
                    );
                return;
            }

            if (ChargeableCheckoutInProgress)
                return;

            try
            {
                ChargeableCheckoutInProgress = true;

                var customer = new CustomerResponseApiModel
                {
                    CustomerId = CustomerId,
                    FullName = FullName,
                    PrimaryMobile = MobileNumber
                };

                var request = new OrderCheckoutRequestApiModel
                {
                    BranchId = long.Parse(UserSettings.BranchId),
                    ActualDiscount = Discount / 1.13m,
                    AdvanceAmount = 0,
                    PaymentMethod = string.Empty,
                    DiscountAmount = Discount,
                    CustomerResponseApiModel = customer,
                    PaidAmount = TenderedAmount,
                    PaymentMethods = PaymentMethods.Select(p => new PaymentMethodResponseApiModel
                    {
                        Code = p.Code,
                        Name = p.Name,
                        PaidAmount = p.PaidAmount,
                        ReturnAmount = p.ReturnAmount,
                        TenderedAmount = p.TenderedAmount,
                        Type = p.Type
                    }).ToList(),
                    ReturnAmount = ReturnAmount,
                    TableOrderId = OrderId,
                };

                var checkoutResult = await ApiRequestHandler.MakeApiRequestAsync<InvoiceResponseApiModel>(
                    RestaurantEndPoint.GetOrderCheckoutEndPoint(OrderId),
                    RequestMethod.PUT,
                    null,
                    null,
                    string.Empty,
                    null,
                    true, true, false, false,
                    default,
                    null,
                    null,
                    40,
                    request
                );

                // A non-OK status shows the server message and keeps the window open, so the
                // cashier can retry once the button is re-enabled.
                if (checkoutResult.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", checkoutResult.Message, type: NotificationType.Error);
                    return;
                }

                App.Notification.Show("Success", "Chargeable checkout complete!", type: NotificationType.Success);
                _tableOrderStore.NotifyCheckoutComplete();
                WindowHelper.CloseActiveWindow();

                // The completion view gets the same customer object that was sent in the request,
                // together with the bill number from the invoice response.
                WindowHelper.PushWindow(
                    $"Checkout Complete!",
                    new CheckoutCompleteView(checkoutResult.Result.BillNo, customer),
                    true,
                    allowFullscreen: true
                    );
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                ChargeableCheckoutInProgress = false;
            }
        }

        [RelayCommand]
        private async Task GetCustomerByMobileNumberAsync(string mobileNumber)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(mobileNumber))
                {
                    UserInterfaceHelpers.Alert("Error", "Please add valid mobile number");
                    return;
                }
                mobileNumber = mobileNumber.Trim();

                var result = await ApiRequestHandler.MakeApiRequestForListAsync<RestaurantCustomerResponseApiModel>(
                    "/Restaurant/api/customer",
                    RequestMethod.GET,
                    new()
                    {
                        ["primaryPhoneNo"] = mobileNumber
                    },
                    null,
                    string.Empty,
                    null,
                    true, true, false, false);

                if (result.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", result.Message, type: NotificationType.Error);
                    return;
                }
                // SingleOrDefault throws when more than one customer shares the number; the catch
                // below logs that exception and no fields change.
                var customer = result.Result.SingleOrDefault();
                if (customer != null)
                {
                    CustomerId = customer.CustomerId;
                    FullName = customer.Name;
                    MobileNumber = customer.PrimaryMobile;
                    Customer = customer;
                }
                else
                {
                    CustomerId = 0;
                    FullName = null;
                    MobileNumber = null;
                    App.Notification.Show("Error", "No customer found", type: NotificationType.Error);
                }
            }
            catch(Exception ex)
            {
                App.LogError(ex);
            }
        }

        [RelayCommand]
        private async Task GetCustomerByCustomerCodeAsync(string customerCode)
        {
            // Only null or empty codes are ignored; a whitespace-only code passes this check and
            // is sent trimmed to an empty string.
            if (string.IsNullOrEmpty(customerCode))
                return;

            try
            {
                customerCode = customerCode.Trim();

                var result = await ApiRequestHandler.MakeApiRequestForListAsync<RestaurantCustomerResponseApiModel>(
                    "/Restaurant/api/customer",
                    RequestMethod.GET,
                    new()
                    {
                        ["customerCode"] = customerCode
                    },
                    null,
                    string.Empty,
                    null,
                    true, true, false, false);

                if (result.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", result.Message, type: NotificationType.Error);
                    return;
                }
                var customer = result.Result.SingleOrDefault();
                if (customer != null)
                {
                    CustomerId = customer.CustomerId;
                    FullName = customer.Name;
                    MobileNumber = customer.PrimaryMobile;
                    Customer = customer;
                }
                else
                {
                    CustomerId = 0;
                    FullName = null;
                    customerCode = null;
                    App.Notification.Show("Error", "No customer found", type: NotificationType.Error);
                }
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }

        /// <summary>
        /// Loads the table's open order into Total, OrderId and the customer fields. It fetches the
        /// full customer record only when the order has a customer, then recomputes totals.
        /// </summary>
        private async Task GetTotalWithCustomerAsync()
        {
            var res = await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(
                RestaurantEndPoint.GetOpenTableOrder(_table.Id), RequestMethod.GET);

            if (res.Status != HttpStatusCode.OK)
            {
                App.Notification.Show("Error", res.Message, type: NotificationType.Error);
                return;
            }

            var order = res.Result;
            Total = order.OrderTotal;
            OrderId = order.TableOrderId;
            CustomerId = order.CustomerId;
            FullName = order.CustomerName;
            MobileNumber = order.CustomerNumber;

            if (CustomerId != 0)
            {
                var customerRequest = await ApiRequestHandler.MakeApiRequestAsync<RestaurantCustomerResponseApiModel>(
                    RestaurantEndPoint.GetSingleCustomer(CustomerId), RequestMethod.GET);

                // A failed customer fetch is ignored, leaving Customer unchanged while the id,
                // name and number from the order remain set.
                if (customerRequest.Success)
                {
                    Customer = customerRequest.Result;
                }
            }

            CalculateTotal(Total);
        }

        /// <summary>
        /// Treats total minus Discount as 1.13 times its taxable part. For example, total 1130 with
        /// discount 113 gives payable 1017, VAT 1017 - 900 = 117, taxable 900 and ActualDiscount
        /// 100. It then resets every payment method's amounts, so any split already entered is
        /// discarded.
        /// </summary>
        public void CalculateTotal(decimal total)
        {
            var grandTotal = total;
            var actualDiscount = Discount;
            var actualGrandTotal = grandTotal - actualDiscount;

            var vatAmount = Math.Round(actualGrandTotal - (actualGrandTotal / 1.13m), 2);
            var taxable = actualGrandTotal - vatAmount;
            var calculatedDiscount = Math.Round(actualDiscount / 1.13m, 2);

            ActualDiscount = Math.Round(calculatedDiscount, 2);
            Taxable = Math.Round(taxable, 2);
            VatAmount = Math.Round(vatAmount, 2);
            // PendingAmount starts equal to the full payable because the tendered amounts are
            // cleared below.
            TotalPayable = PendingAmount = Math.Round(actualGrandTotal, 2);
            ReturnAmount = 0;

            // PaymentMethods can still be null here, since it is loaded concurrently by
            // GetPaymentMethodsAsync during LoadCheckoutDataAsync.
            if (PaymentMethods is not null)
            {
                foreach (var tm in PaymentMethods)
                {
                    tm.TenderedAmount = 0;
                    tm.PaidAmount = 0;
                    tm.ReturnAmount = 0;
                }
            }
        }
        /// <summary>
        /// Fetches active payment methods and wraps each one in a view model, copying any amounts
        /// the server returns.
        /// </summary>
        private async Task GetPaymentMethodsAsync()
        {
            var request = await ApiRequestHandler.MakeApiRequestForListAsync<PaymentMethodResponseApiModel>(
                "/Restaurant/api/payment-method?status=active", RequestMethod.GET,
                null, null, string.Empty, null, true, true, true, false);

            if (request.Status != HttpStatusCode.OK)
            {
                App.Notification.Show("Error", request.Message, type: NotificationType.Error);
                return;
            }
            PaymentMethods = new ObservableCollection<PaymentMethodViewModel>(request.Result.Select(x => new PaymentMethodViewModel
            {
                Code = x.Code,
                Name = x.Name.ToUpperInvariant(),
                PaidAmount = x.PaidAmount,
                ReturnAmount = x.ReturnAmount,
                TenderedAmount = x.TenderedAmount,
                Type = x.Type,
            }));
        }
        /// <summary>
        /// Fetches the non-chargeable types and preselects the first, so the null check in the
        /// non-chargeable checkout passes whenever at least one type exists.
        /// </summary>
        private async Task GetNonChargeableCheckoutAsync()
        {
            var request = await ApiRequestHandler
                .MakeApiRequestForListAsync<NonChargeableTypeResponseApiModel>(
                    "/Restaurant/api/non-chargeable-type", RequestMethod.GET,
                    null, null, string.Empty, null, true, true, true, false);

            if (request.Status != HttpStatusCode.OK)
            {
                App.Notification.Show("Error", request.Message, type: NotificationType.Error);
                return;
            }

            NonChargeableTypes = new ObservableCollection<NonChargeableTypeResponseApiModel>(request.Result);
            SelectedNonChargeableType = NonChargeableTypes.FirstOrDefault();
        }

        /// <summary>
        /// Loads all checkout data at once. A call made while IsBusy is set returns without
        /// starting anything.
        /// </summary>
        public async Task LoadCheckoutDataAsync()
        {
            if (IsBusy)
                return;

            // Each method starts running as soon as it is called here, so all three requests
            // proceed concurrently before the await.
            var tasks = new Task[]
            {
                GetTotalWithCustomerAsync(),
                GetPaymentMethodsAsync(),
                GetNonChargeableCheckoutAsync()
            };
            var task = Task.WhenAll(tasks);

            try
            {
                IsBusy = true;
                // Awaiting rethrows only the first failure, and DataLoaded stays false if any of
                // the three loads throws.
                await task;
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                // task.Exception holds every failure from the three loads, so logging it records
                // all of them rather than just the one the await rethrew.
                if (task.Exception != null)
                {
                    App.LogError(task.Exception);
                }
                else
                {
                    App.LogError(ex);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        [RelayCommand]
        private async Task LoadCustomer(string customerCode)
        {

        }

    }
}
