/*
 * Drives checkout for one restaurant table: it loads the open order, its customer, active payment
 * methods and non-chargeable types in parallel, and derives a bill that treats prices as including
 * 13% VAT. The cashier records an amount per payment method, and the view model then submits
 * either a chargeable or a non-chargeable checkout. PendingAmount, TotalPayable and each payment
 * method's TenderedAmount are shared state. CalculateTotal resets that state, and
 * HandlePaymentMethodTap updates it. PaymentMethods stays null until LoadCheckoutDataAsync fills
 * it, so tender handling depends on loading first. A successful checkout notifies two event
 * dispatchers and closes the active window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;
using Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeableType;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.PaymentMethod;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.EndPoints;
using Notification.Wpf;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Checkout;

public partial class CheckoutViewModel : ObservableBase
{
    /// <summary>
    /// Named per-table dispatcher, resolved in the constructor; it is told when checkout completes,
    /// alongside the default unnamed dispatcher.
    /// </summary>
    readonly TableOrderEventDispatcher _tableOrderStore;
    RestaurantTableViewModel _table;
    public NonChargeableTypeResponseApiModel? SelectedNonChargeableType { get; set; }
    public string TableName => _table.Name;
    public long CustomerId { get; set; }
    /// <summary>
    /// Amount still to collect, clamped at zero; it prefills the payment prompt and is reset by
    /// CalculateTotal.
    /// </summary>
    public decimal PendingAmount { get; set; }
    /// <summary>
    /// Doubles as the re-entry guard for chargeable checkout, and its change refreshes the button
    /// caption.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ChargeableCheckoutButtonText))] public partial bool ChargeableCheckoutInProgress { get; set; }
    [ObservableProperty, NotifyPropertyChangedFor(nameof(NonChargeableCheckoutButtonText))] public partial bool NonChargeableCheckoutInProgress { get; set; }

    public string ChargeableCheckoutButtonText =>
        ChargeableCheckoutInProgress ? "Checking out.." : "Checkout";

    public string NonChargeableCheckoutButtonText =>
        NonChargeableCheckoutInProgress ? "Checking out.." : "Checkout";

    public ICommand NonChargeableCheckoutCommand { get; }
    public ICommand ChargeableCheckoutCommand { get; }
    public ICommand PaymentMethodTapCommand { get; }

    [ObservableProperty] RestaurantCustomerResponseApiModel customer;
    [ObservableProperty] public ObservableCollection<NonChargeableTypeResponseApiModel> nonChargeableTypes;

    /// <summary>
    /// Null until GetPaymentMethodsAsync succeeds; TotalTenderedAmount enumerates it without a null
    /// check.
    /// </summary>
    [ObservableProperty] ObservableCollection<PaymentMethodViewModel> paymentMethods;

    // bill
    [ObservableProperty] public decimal total;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(TableName))] public long orderId;
    /// <summary>
    /// Discount with the 13% VAT removed, rounded to 2 places by CalculateTotal.
    /// </summary>
    [ObservableProperty] public decimal actualDiscount;
    [ObservableProperty] public decimal discount;
    [ObservableProperty] public decimal discountPercent;
    [ObservableProperty] public decimal vatAmount;
    [ObservableProperty] public decimal totalPayable;
    [ObservableProperty] public decimal taxable;

    // customer
    [ObservableProperty] public string mobileNumber;
    [ObservableProperty] public string fullName;
    [ObservableProperty] public string address;
    
    // tender
    public decimal TotalTenderedAmount =>
        PaymentMethods.Where(x => x.PaymentMethodType.ToLowerInvariant() != "credit").Sum(x => x.TenderedAmount);

    /// <summary>
    /// Change to give back: non-credit tendered amounts minus TotalPayable, never negative. For
    /// example, payable 950 and tendered 1000 gives 50, while tendered 900 gives 0. Credit rows are
    /// excluded from the tendered sum above, so they never produce change.
    /// </summary>
    public decimal TotalReturnAmount =>
        TotalTenderedAmount - TotalPayable >= 0 ? TotalTenderedAmount - TotalPayable : 0;
    
    [ObservableProperty] public decimal returnAmount;
    [ObservableProperty] public decimal tenderedAmount;

    public CheckoutViewModel(RestaurantTableViewModel table)
    {
        // The named registration key comes from the table id, so table 7 resolves "Table7".
        _tableOrderStore = App.Container.Resolve<TableOrderEventDispatcher>($"Table{table.Id}");
        _table = table;
        
        NonChargeableCheckoutCommand = new Command(async _ => await ProceedNonChargeableCheckoutAsync());
        ChargeableCheckoutCommand = new Command(async _ => await ProceedChargeableCheckoutAsync());
        PaymentMethodTapCommand = new Command<PaymentMethodViewModel>(HandlePaymentMethodTap);
    }

    /// <summary>
    /// Prompts for an amount on one payment method, prefilled with PendingAmount, then stores it
    /// and recomputes the running totals.
    /// </summary>
    void HandlePaymentMethodTap(PaymentMethodViewModel paymentMethod)
    {
        var input = UserInterfaceHelpers.Prompt(
            $"Enter {paymentMethod.Name} amount\nPaid: Rs.{paymentMethod.TenderedAmount}",
            "Pending amount",
            PendingAmount.ToString(),
            "Add", type: PromptType.Numeric);

        if (input.IsCanceled) return;

        // Math.Abs turns a negative entry into a positive amount.
        var paidAmount = Math.Abs(decimal.Parse(input.Value));

        // Credit needs a customer id, which comes from the loaded order or from a customer lookup.
        if (paymentMethod.PaymentMethodType.ToLowerInvariant() == "credit" && CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Not allowed", "Credit method is not allowed without a customer");
            return;
        }

        // The cap is checked against one entry, not the running sum. Only cash may exceed
        // TotalPayable, because the excess becomes change. With 500 payable, 600 on a card is
        // rejected, but 600 in cash is accepted.
        if (paymentMethod.PaymentMethodType.ToLowerInvariant() != "cash" && paidAmount > TotalPayable)
        {
            App.Notification.Show("Maximum amount reached",
                $"For payment method {paymentMethod.Name.ToUpperInvariant()}. The limit is Rs.{TotalPayable}",
                NotificationType.Error);
            return;
        }

        // The entry replaces any earlier amount on this method. The totals are then rebuilt from
        // every row, so a credit amount is stored but does not lower PendingAmount.
        paymentMethod.TenderedAmount = paidAmount;
        TenderedAmount = TotalTenderedAmount;
        ReturnAmount = TotalReturnAmount;
        // Traced: payable 500, then cash 300 leaves 200 pending and 0 return; adding card 200
        // makes tendered 500 and pending 0.
        PendingAmount = TotalPayable - TotalTenderedAmount >= 0 ? TotalPayable - TotalTenderedAmount : 0;

        if (paymentMethod.PaymentMethodType.ToLowerInvariant() == "cash")
        {
            // The cash row carries the whole change, which is later sent per item in the
            // chargeable checkout payload.
            paymentMethod.ReturnAmount = ReturnAmount;
        }
    }

    async Task ProceedNonChargeableCheckoutAsync()
    {
        if (SelectedNonChargeableType == null)
        {
            UserInterfaceHelpers.Alert("Error", "Nonchargeable type is required");
            return;
        }

        // Checked after validation so a second tap while the requests are running does nothing.
        if (NonChargeableCheckoutInProgress) return;

        try
        {
            NonChargeableCheckoutInProgress = true;
            // The branch setting is fetched first and only decides which message is shown. If
            // either call fails, the method returns without closing the window, and finally still
            // clears the flag.
            var orderRes = await ApiHelper.ApiClient.GetAsync<NonChargeableOrderCheckoutConfirmationResponseApiModel>(
                RestaurantEndPoint.NonChargeableOrderCheckoutConfirmationSettingUrl(long.Parse(UserSettings.BranchId))
            );
            if (!orderRes.IsSuccess) return;

            var res = await ApiHelper.ApiClient.PostAsync<NonChargeableOrderCheckoutResponseApiModel>(
                RestaurantEndPoint.GetNonChargeableOrderCheckoutUrl(OrderId), new NonChargeableOrderCheckoutRequestApiModel
                {
                    NonChargeableTypeId = SelectedNonChargeableType!.Id
                });
                
            if
                    (!res.IsSuccess) return;

            // When confirmation is required the user sees "Requested" instead of a success
            // message; both paths then notify and close.
            if (
                orderRes.Result.ShouldShowConfirmation)
            {
                App.Notification.Show("Requested",
                    "NonChargeable Checkout requested");
            }
            else
            {
                App.Notification.Show("Success",
                    "Non chargeable checkout complete!", NotificationType.Success);
            }
            // Both the per-table dispatcher and the default registration are told, so listeners on
            // either one see the checkout.
            _tableOrderStore.NotifyCheckoutComplete();
            App.Resolve<TableOrderEventDispatcher>().NotifyCheckoutComplete();
            WindowHelper.CloseActiveWindow();
        }
        catch (Exception exception)
        {
            App.LogError(exception);
        }
        finally
        {
            NonChargeableCheckoutInProgress = false;
        }
    }

    
    async Task ProceedChargeableCheckoutAsync()
    {
        // A zero or negative total is refused here, and the user is pointed to non-chargeable
        // checkout.
        if (Total <= 0)
        {
            UserInterfaceHelpers.Alert("Your total is 0",
                "If you are intended to use non chargeable checkout then please use non chargeable checkout from left side panel",
                "OK", null, "Cancel", null, false, AlertType.Information);
            return;
        }

        // Re-entry guard, set inside the try so finally always clears it.
        if (ChargeableCheckoutInProgress) return;
        
        try
        {
            ChargeableCheckoutInProgress = true;

            var customerRequestPayload = new RestaurantOrderCheckoutRequestCustomerApiModel()
            {
                CustomerId = CustomerId,
                FullName = FullName,
                MobileNumber = MobileNumber
            };
            // Built from the current bill. ActualDiscount strips 13% VAT without rounding (113
            // becomes 100), unlike the rounded property. PaidAmount excludes credit, but
            // PaymentMethodItems includes every row with a positive amount, credit included.
            var checkoutRequestPayload = new RestaurantOrderCheckoutRequestApiModel()
            {
                ActualDiscount = Discount / 1.13m, // This is approximation nevertheless
                AdvanceAmount = 0,
                DiscountAmount = Discount,
                Customer = customerRequestPayload,
                PaidAmount = TotalTenderedAmount,
                PaymentMethodItems = PaymentMethods.Where(a => (a).TenderedAmount > 0).Select(p =>
                    new RestaurantOrderCheckoutRequestPaymentMethodItemApiModel
                    {
                        PaymentMethodId = p.PaymentMethodId,
                        ReturnAmount = p.ReturnAmount,
                        TenderedAmount = p.TenderedAmount,
                    }).ToList(),
                ReturnAmount = ReturnAmount,
                TableOrderId = OrderId,
                DeliveryType = "DineIn"
            };

            var tableOrderResponse = await ApiHelper.ApiClient.PostAsync<RestaurantInvoiceResponseApiModel>(
                RestaurantEndPoint.GetOrderCheckoutEndPoint(OrderId), checkoutRequestPayload);

            if (!tableOrderResponse.IsSuccess) return;

            App.Notification.Show("Success", "Chargeable checkout complete!", NotificationType.Success);
            
            _tableOrderStore.NotifyCheckoutComplete();
            App.Resolve<TableOrderEventDispatcher>().NotifyCheckoutComplete();
            WindowHelper.CloseActiveWindow();
            // The checkout window is closed first, then a completion view opens with the new
            // invoice id and the customer data that was sent.
            WindowHelper.PushWindow("Checkout Complete!",
                new CheckoutCompleteView(tableOrderResponse.Result.InvoiceId, customerRequestPayload),
                true, true);
        }
        catch (Exception exception)
        {
            App.LogError(exception);
        }
        finally
        {
            ChargeableCheckoutInProgress = false;
        }
    }
    
    /// <summary>
    /// The toolkit generates GetCustomerByMobileNumberCommand from this method, dropping the Async
    /// suffix.
    /// </summary>
    [RelayCommand]
    async Task GetCustomerByMobileNumberAsync(string mobileNumber)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(mobileNumber))
            {
                UserInterfaceHelpers.Alert("Error", "Please add valid mobile number");
                return;
            }

            mobileNumber = mobileNumber.Trim();
            var result = await ApiHelper.ApiClient.GetAsyncWithObject<List<RestaurantCustomerResponseApiModel>>(
                "/Restaurant/api/customer",
                new CustomerFilterApiModel() { MobileNumber = mobileNumber });

            if (!result.IsSuccess) return;
            // SingleOrDefault throws if more than one customer matches. The catch logs it and
            // leaves the current customer fields unchanged.
            var customerResult = result.Result.SingleOrDefault();
            if (customerResult != null)
            {
                CustomerId = customerResult.CustomerId;
                FullName = customerResult.Name;
                MobileNumber = customerResult.PrimaryMobile;
                Customer = customerResult;   
            }
            else
            {
                // With no match, CustomerId drops to 0, which blocks the credit method. The
                // Customer object keeps its previous value.
                CustomerId = 0;
                FullName = null;
                MobileNumber = null;
                App.Notification.Show("Error", "No customer found", NotificationType.Error);
            }
        }
        catch (Exception e)
        {
            App.LogError(e);
        }
    }

    [RelayCommand]
    async Task GetCustomerByCustomerCodeAsync(string customerCode)
    {
        // Empty input returns quietly, whereas the mobile lookup shows an alert.
        if (string.IsNullOrEmpty(customerCode)) return;
        
        try
        {
            customerCode = customerCode.Trim();
            var result = await ApiHelper.ApiClient.GetAsyncWithObject<List<RestaurantCustomerResponseApiModel>>(
                "/Restaurant/api/customer",
                new CustomerFilterApiModel() { CustomerCode = customerCode });
            if (!result.IsSuccess) return;

            var customerResult = result.Result.SingleOrDefault();
            if (customerResult != null)
            {
                CustomerId = customerResult.CustomerId;
                FullName = customerResult.Name;
                MobileNumber = customerResult.PrimaryMobile;
                Customer = customerResult;   
            }
            else
            {
                // With no match the id and name are cleared, but MobileNumber is kept, unlike in
                // the mobile lookup.
                CustomerId = 0;
                FullName = null;
                App.Notification.Show("Error", "No customer found", NotificationType.Error);
            }
        }
        catch (Exception e)
        {
            App.LogError(e);
        }
    }
    
    /// <summary>
    /// Reads the open order for this table, copies its total, id and customer, and then rebuilds
    /// the bill through CalculateTotal.
    /// </summary>
    async Task GetTotalWithCustomerAsync()
    {
        var tableOrderResponse =
            await ApiHelper.ApiClient.GetAsync<TableOrderResponseApiModel>(
                RestaurantEndPoint.GetOpenTableOrder(_table.Id));
        if (!tableOrderResponse.IsSuccess) return;

        var to = tableOrderResponse.Result;

        Total = to.OrderTotal;
        OrderId = to.TableOrderId;
        CustomerId = to.CustomerId;
            
        // Update customer details
        FullName = to.CustomerName;
        MobileNumber = to.CustomerNumber;
        // An id of 0 means the order has no customer, so the full customer record is not fetched.
        if (CustomerId != 0)
        {
            var customerResponse = await ApiHelper.ApiClient.GetAsync<RestaurantCustomerResponseApiModel>(
                RestaurantEndPoint.GetSingleCustomer(CustomerId));
            if (customerResponse.IsSuccess)
            {
                Customer = customerResponse.Result;   
            }
        }
        
        // Update total with/without customer
        CalculateTotal(Total);
    }

    /// <summary>
    /// Treats the total as VAT-inclusive at 13%. Example: total 1243 with discount 113 gives 1130
    /// after discount, tax 130, taxable 1000, actual discount 100, and TotalPayable and
    /// PendingAmount of 1130.
    /// </summary>
    public void CalculateTotal(decimal total)
    {
        decimal totalWithDiscount = total - Discount;
        var tax = Math.Round(totalWithDiscount - (totalWithDiscount / 1.13m), 2); // Exact before 13 percent of base amount
        decimal taxable = totalWithDiscount - tax;
        decimal actualDiscount = Math.Round(Discount / 1.13m, 2);

        ActualDiscount = Math.Round(actualDiscount, 2);
        Taxable = Math.Round(taxable, 2);
        VatAmount = Math.Round(tax, 2);
        TotalPayable = PendingAmount = Math.Round(totalWithDiscount, 2);
        ReturnAmount = 0;
        // PaymentMethods can still be null here because the loads run in parallel; when present,
        // every tender is cleared so old amounts do not carry over to the new bill.
        if (PaymentMethods != null)
        {
            foreach (var pm in PaymentMethods)
            {
                pm.TenderedAmount = 0;
                pm.ReturnAmount = 0;
            }
        }
    }

    async Task GetPaymentMethodsAsync()
    {
        var paymentMethodsResponse =
            await ApiHelper.ApiClient.GetAsync<List<RestaurantPaymentMethodResponseApiModel>>("/Restaurant/api/payment-method?status=active");

        if (!paymentMethodsResponse.IsSuccess) return;
        // The API Type becomes PaymentMethodType, which the tender logic compares
        // case-insensitively against "cash" and "credit".
        PaymentMethods = new ObservableCollection<PaymentMethodViewModel>(paymentMethodsResponse.Result.Select(x =>
            new PaymentMethodViewModel()
            {
                PaymentMethodId = x.PaymentMethodId, Code = x.Code, Name = x.Name, PaymentMethodType = x.Type
            }).ToList());
    }

    async Task GetNonChargeableCheckoutAsync()
    {
        var nonChargeableCheckout = await ApiHelper.ApiClient.GetAsync<List<NonChargeableTypeResponseApiModel>>(
            "/Restaurant/api/non-chargeable-type");
        if (!nonChargeableCheckout.IsSuccess) return;
        NonChargeableTypes =
            new ObservableCollection<NonChargeableTypeResponseApiModel>(nonChargeableCheckout.Result);
    }
    
    /// <summary>
    /// Fetch control
    /// </summary>
    /// <returns></returns>
    public async Task LoadCheckoutDataAsync()
    {
        // Skips the call while a load is running.
        if (IsBusy) return;

        // Each call starts running as soon as it is invoked, so all three requests are in flight
        // before IsBusy is set.
        var tasks = new Task[]
        {
            // Total
            GetTotalWithCustomerAsync(),
            // Payment method
            GetPaymentMethodsAsync(),
            // Non chargeable checkout
            GetNonChargeableCheckoutAsync()
        };
        var task = Task.WhenAll(tasks);

        try
        {
            IsBusy = true;
            await task;
            DataLoaded = true;
        }
        catch (Exception exception)
        {
            // Awaiting WhenAll rethrows only the first failure, while task.Exception aggregates
            // all of them, so that one is preferred for logging.
            if (task.Exception != null)
            {
                App.LogError(task.Exception);
            }
            else
            {
                App.LogError(exception);
            }
        }
        finally
        {
            IsBusy = false;
        }
    }    

    [RelayCommand]
    async Task LoadCustomer(string customerCode)
    {
        
    }
}
