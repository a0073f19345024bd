/*
 * Runs a window where a customer pays off an outstanding balance. The amount due is the customer's
 * current balance minus a discount. The window collects an amount for each payment method and
 * posts them as one due payment. The view loads branches and payment methods after construction,
 * and Save refuses to post until a branch is chosen and the methods are loaded. Each tender or
 * discount change recomputes the pending, return and advance amounts from the sum of tendered
 * amounts. After a successful post it notifies the customer dispatcher, offers to print a slip on
 * the stored invoice printer, and closes the active window.
 */
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.DuePayment;
using Crystal.Erp.Contracts.ApiModel.Restaurant.PaymentMethod;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.Models.PrintingModels;
using crystal.erp.desktop.Modules.Restaurant.Print;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Customer;

public partial class DeuPaymentViewModel : ObservableBase
{
    private readonly CustomerEventDispatcher _customerManagementStore;

    public DeuPaymentViewModel(RestaurantCustomerResponseApiModel customer)
    {
        _customer = customer;
        // Customer is assigned first because AmountToPay reads it; pending starts as the full
        // amount due, since nothing is tendered yet.
        PendingAmount = AmountToPay;
        _customerManagementStore = App.Container.Resolve<CustomerEventDispatcher>("CustomerCreated");
    }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsCurrentBalanceAdvance))]
    private RestaurantCustomerResponseApiModel _customer;

    [ObservableProperty]
    private List<BranchResponseApiModel> branches;
    [ObservableProperty] private bool isAdvance;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(AmountToPay))]
    private decimal discount;

    [ObservableProperty]
    private BranchResponseApiModel selectedBranch;
    [ObservableProperty] private decimal totalPaidAmount;
    [ObservableProperty] public decimal returnAmount;
    public decimal TenderedAmount;
    [ObservableProperty] public decimal advanceAmount;
    [ObservableProperty] public decimal pendingAmount;

    /// <summary>
    /// True when the balance type is "credit" in any letter case; it is re-raised whenever Customer
    /// changes.
    /// </summary>
    public bool IsCurrentBalanceAdvance => Customer.CurrentBalanceType
        .Equals("credit", StringComparison.CurrentCultureIgnoreCase);

    /// <summary>
    /// Overpayment, floored at zero: due 500 with 700 tendered gives 200, while 400 tendered gives
    /// 0.
    /// </summary>
    public decimal TotalReturnAmount => TotalTenderedAmount - AmountToPay > 0
        ? TotalTenderedAmount - AmountToPay
        : 0;

    public decimal TotalTenderedAmount
    {
        // Yields 0 while payment methods are not yet loaded.
        get { return PaymentMethods?.Sum(x => x.TenderedAmount) ?? 0; }
    }

    public decimal AmountToPay
    {
        // Balance less discount, floored at zero: a balance of 300 with a discount of 350 gives 0.
        get { return Customer.CurrentBalance - Discount >= 0 ? Customer.CurrentBalance - Discount : 0; }
    }

    partial void OnDiscountChanged(decimal value)
    {
        // Both return and advance receive the whole overpayment; Save sends only one of them,
        // chosen by IsAdvance.
        AdvanceAmount = ReturnAmount = TotalReturnAmount;
        // Pending is due minus tendered, floored at zero: due 500 with 200 tendered leaves 300.
        PendingAmount = (AmountToPay - TotalTenderedAmount) >= 0 ? AmountToPay - TotalTenderedAmount : 0;
    }

    [ObservableProperty] public ObservableCollection<PaymentMethodViewModel> paymentMethods;

    public async Task GetBranchInfoAsync()
    {
        var res = await ApiHelper.ApiClient.GetAsync<List<BranchResponseApiModel>>(
            "/api/branch");
        if (!res.IsSuccess) return;

        Branches = res.Result;
        SelectedBranch = Branches.FirstOrDefault();
    }

    internal async Task GetPaymentMethodsAsync()
    {
        var res = await ApiHelper.ApiClient.GetAsync<List<RestaurantPaymentMethodResponseApiModel>>(
            "/Restaurant/api/payment-method");

        if (!res.IsSuccess) return;

        // Methods named "credit" in any case are left out of the list, and names are upper-cased
        // for display.
        PaymentMethods = new ObservableCollection<PaymentMethodViewModel>(
            res.Result
                .Where(x => !x.Name.Equals("credit", StringComparison.CurrentCultureIgnoreCase))
                .Select(x => new PaymentMethodViewModel
                {
                    PaymentMethodId = x.PaymentMethodId,
                    Code = x.Code,
                    Name = x.Name.ToUpperInvariant(),
                    PaymentMethodType = x.Type
                }));
    }

    [RelayCommand]
    public void HandlePaymentMethodTap(PaymentMethodViewModel paymentMethod)
    {
        // The prompt is pre-filled with the current pending amount.
        var result = UserInterfaceHelpers.Prompt(
            $"Enter {paymentMethod.Name} amount\nPaid: Rs.{PendingAmount}", "Amount to Pay", PendingAmount.ToString(),
            "Add",
            null, PromptType.Numeric);

        if (result.IsCanceled) return;

        // A negative entry becomes positive, and the value replaces any earlier amount for this
        // method rather than adding to it.
        var amount = Math.Abs(decimal.Parse(result.Value));
        paymentMethod.TenderedAmount = amount;
        TenderedAmount = TotalTenderedAmount;
        AdvanceAmount = ReturnAmount = TotalReturnAmount;

        PendingAmount = (AmountToPay - TotalTenderedAmount) >= 0 ? AmountToPay - TotalTenderedAmount : 0;
    }

    [RelayCommand]
    public void Cancel()
    {
        WindowHelper.CloseActiveWindow();
    }

    [RelayCommand]
    public async Task Save()
    {
        if (SelectedBranch == null || SelectedBranch.BranchId <= 0)
        {
            App.Notification.Show("Please Choose a branch before making a payment.");
            return;
        }
        if (PaymentMethods == null)
        {
            App.Notification.Show("Payment methods are not loaded yet.");
            return;
        }

        // Every loaded method is sent, including those with zero tendered; the overpayment goes
        // either as return or as advance, never both.
        var data = new RestaurantDuePaymentCreateRequestApiModel()
        {
            CustomerId = Customer.CustomerId,
            Discount = Discount,
            ReturnAmount = IsAdvance ? 0 : ReturnAmount,
            AdvanceAmount = IsAdvance ? AdvanceAmount : 0,
            BranchId = SelectedBranch.BranchId,
            PaymentMethodItems = PaymentMethods.Select(x => new PaymentMethodItemApiModel()
            {
                PaymentMethodId = x.PaymentMethodId,
                PaidAmount = x.TenderedAmount,
            }).ToList()
        };
        var res = await ApiHelper.ApiClient.PostAsync<RestaurantDuePaymentResponseApiModel>(
            "/Restaurant/api/due-payment", data);
        if (!res.IsSuccess) return;
        // Captured right after the post succeeds, so the slip shows the payment time rather than
        // when the print question is answered.
        DateTime currentDate = DateTime.Now;
        App.Notification.Show("Due Payment made successfully", NotificationType.Success);
        // Raises the added notification on the dispatcher resolved under the "CustomerCreated"
        // name.
        _customerManagementStore.NotifyAdded();
        // The print callback runs only for "Yes"; closing the window follows this alert call.
        UserInterfaceHelpers.Alert("Confirm!", "Need a Printed Bill ? ", "Yes",
            async () =>
            {
                var printingModel = new PaymentBillPrintingModel()
                {
                    PaymentDate = currentDate,
                    SlipNo = res.Result.TransactionId,
                    ReturnAmount = data.ReturnAmount,
                    Discount = data.Discount,
                    CustomerName = Customer.Name,
                    BranchName = SelectedBranch.Name
                };
                foreach (var pmi in data.PaymentMethodItems)
                {
                    // Methods with nothing paid are left off the slip.
                    if (pmi.PaidAmount <= 0) continue;
                    var name = PaymentMethods.First(y => y.PaymentMethodId == pmi.PaymentMethodId).Name;
                    printingModel.PaymentMethods.Add(new PaymentMethod()
                    {
                        Name = name,
                        Amount = pmi.PaidAmount
                    });
                }

                await PrintBill(printingModel);
            }, "No");
        WindowHelper.CloseActiveWindow();
    }

    private async Task PrintBill(PaymentBillPrintingModel data)
    {
        try
        {
            // Uses the first stored invoice-printer record; with no record the name is null and
            // printing stops.
            var printerName =
                CrystalDatabase.Instance.GetData<InvoicePrinterDbModel>()
                    .FirstOrDefault()?.PrinterName;
            if (printerName == null)
            {
                UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing", "OK", null,
                    "Cancel", null, false, AlertType.Error);
                return;
            }
            var company = await CompanyHelper.GetCompanyDetailAsync();
            var print = new PaymentSlip(data, company);
            print.Print(printerName);
            App.Notification.Show("Bill Printed Successfully", NotificationType.Success);
        }
        catch (Exception e)
        {
            // A failure while reading the printer, fetching company details or printing is shown
            // as an error notification instead of propagating out of the alert callback.
            App.Notification.Show(e.Message, NotificationType.Error);
        }
    }
}
