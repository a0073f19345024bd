/*
 * Settles a restaurant customer's outstanding balance: it loads branches and payment methods from
 * the API, lets the cashier enter an amount per method, and keeps the pending, return and advance
 * figures up to date. The amount to pay is the customer's current balance less the discount, never
 * below zero. Every tender or discount change recomputes the excess tendered (return or advance)
 * and the remaining shortfall (pending). Both loaders should run before Save, which refuses to
 * post without a valid branch or loaded methods. After a successful post it signals the customer
 * store, offers to print a slip and closes the active window.
 */
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.Models.Database;
using crystal.erp.desktop.Modules.Restaurant.Models.PrintingModels;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Models.Api;
using Crystal.ERP.Desktop.Modules.Restaurant.Print;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Customer
{
    public partial class DeuPaymentViewModel : ObservableBase
    {


        /// <summary>
        /// Resolved from the container under the "CustomerCreated" registration name; its
        /// NotifyAdded is called only after a due payment posts successfully.
        /// </summary>
        private readonly CustomerStore _customerManagementStore;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsCurrentBalanceAdvance))]
        private RestaurantCustomerResponseApiModel _customer;
        [ObservableProperty] private List<BranchListResponseApiModel> branches;
        [ObservableProperty] private bool isAdvance;
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(AmountToPay))]
        private decimal discount;
        [ObservableProperty] private BranchListResponseApiModel selectedBranch;
        [ObservableProperty] private decimal totalPaidAmount;
        [ObservableProperty] public decimal returnAmount;
        [ObservableProperty] public decimal pendingAmount;
        [ObservableProperty] public ObservableCollection<PaymentMethodViewModel> paymentMethods;

        /// <summary>
        /// A plain field with no change notification; HandlePaymentMethodTap sets it to the running
        /// total, but Save never reads it.
        /// </summary>
        public decimal TenderedAmount;
        /// <summary>
        /// Always set to the same value as ReturnAmount; Save sends one of the two depending on
        /// IsAdvance and zero for the other.
        /// </summary>
        [ObservableProperty] public decimal advanceAmount;

        /// <summary>
        /// Compares the balance type to "credit" ignoring case under the current culture; it reads
        /// Customer, so it needs a non-null customer and balance type.
        /// </summary>
        public bool IsCurrentBalanceAdvance =>
            Customer.CurrentBalanceType.Equals("credit", StringComparison.CurrentCultureIgnoreCase);
        public DeuPaymentViewModel(RestaurantCustomerResponseApiModel customer)
        {
            // Assigns the backing field directly, so no change notification fires; it must come
            // first because AmountToPay reads Customer. Nothing is tendered yet, so the pending
            // amount starts as the full amount to pay.
            _customer = customer;
            PendingAmount = AmountToPay;
            _customerManagementStore = App.Container.Resolve<CustomerStore>("CustomerCreated");
        }
        /// <summary>
        /// Only the excess counts, e.g. with 500 to pay, 700 tendered gives 200 and 400 tendered
        /// gives 0.
        /// </summary>
        public decimal TotalReturnAmount =>
            TotalTenderedAmount - AmountToPay > 0 ?
                TotalTenderedAmount - AmountToPay : 0;

        /// <summary>
        /// Evaluates to 0 until the payment methods have loaded.
        /// </summary>
        public decimal TotalTenderedAmount => PaymentMethods?.Sum(x => x.TenderedAmount) ?? 0;
        /// <summary>
        /// Clamped at zero, e.g. a balance of 300 with a discount of 350 gives 0 rather than -50.
        /// </summary>
        public decimal AmountToPay => Customer.CurrentBalance - Discount >= 0 ? Customer.CurrentBalance - Discount : 0;

        partial void OnDiscountChanged(decimal value)
        {
            // A larger discount lowers AmountToPay, which can turn tendered money into change,
            // e.g. 500 owed, 500 tendered, discount 50 gives return 50 and pending 0.
            AdvanceAmount = ReturnAmount = TotalReturnAmount;
            PendingAmount = (AmountToPay - TotalTenderedAmount) >= 0 ? AmountToPay - TotalTenderedAmount : 0;
        }

        public async Task GetBranchInfoAsync()
        {
            ApiRequestListResult<BranchListResponseApiModel> result = await ApiRequestHandler.MakeApiRequestForListAsync<BranchListResponseApiModel>("/api/branch", RequestMethod.GET);

            if (!result.Success)
            {
                App.Notification.Show(result.Message, NotificationType.Error);
            }
            Branches = result.Result;
            SelectedBranch = Branches.FirstOrDefault();
        }
        internal async Task GetPaymentMethodsAsync()
        {
            ApiRequestListResult<PaymentMethodResponseApiModel> payMethodResult = await ApiRequestHandler.MakeApiRequestForListAsync<PaymentMethodResponseApiModel>("/Restaurant/api/payment-method", RequestMethod.GET, null, null, "", null, true, true, true);

            // Checks the HTTP status rather than Success; on failure PaymentMethods keeps its
            // previous value, and Save checks it for null.
            if (payMethodResult.Status != System.Net.HttpStatusCode.OK)
            {
                App.Notification.Show("Error", payMethodResult.Message, NotificationType.Error);
                return;
            }

            // Methods named "credit" (case-insensitive) are left out and the rest are shown
            // upper-cased, with their amounts copied from the response.
            PaymentMethods = new ObservableCollection<PaymentMethodViewModel>
                (payMethodResult.Result.Where(x => !x.Name.Equals("credit", StringComparison.CurrentCultureIgnoreCase)).Select(x => new PaymentMethodViewModel
                {
                    Id = x.Id,
                    Code = x.Code,
                    Name = x.Name.ToUpperInvariant(),
                    PaidAmount = x.PaidAmount,
                    ReturnAmount = x.ReturnAmount,
                    TenderedAmount = x.TenderedAmount,
                    Type = x.Type,
                }));
        }

        [RelayCommand]
        public void HandlePaymentMethodTap(PaymentMethodViewModel paymentMethod)
        {
            // The prompt is prefilled with the current pending amount, so accepting the default
            // covers the remaining balance.
            var result = UserInterfaceHelpers.Prompt($"Enter {paymentMethod.Name} amount" +
                $"\nPaid: Rs.{PendingAmount}", "Amount to Pay", PendingAmount.ToString(), "Add", null, PromptType.Numeric);
            if (result.IsCanceled) return;
            // decimal.Parse throws on non-numeric text, and Math.Abs turns a negative entry
            // positive. A second entry for the same method replaces its amount rather than adding
            // to it.
            var amt = Math.Abs(decimal.Parse(result.Value));
            paymentMethod.TenderedAmount = amt;
            // PaidAmount is the figure Save sends and prints; it is kept equal to the tendered
            // amount.
            paymentMethod.PaidAmount = amt;

            TenderedAmount = TotalTenderedAmount;

            var ret = TotalReturnAmount;
            AdvanceAmount = ret;
            ReturnAmount = ret;

            // Shortfall clamped at zero, e.g. 500 to pay with 300 tendered leaves 200 pending.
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
                App.Notification.Show("Please Choose a branch before making a payment.", NotificationType.None);
                return;
            }
            if (PaymentMethods == null)
            {
                App.Notification.Show("Payment methods are not loaded yet.", NotificationType.None);
                return;
            }
            // IsAdvance decides whether the excess is recorded as change returned or as an
            // advance. Every loaded method is included, even those with nothing paid.
            RestaurantDuePaymentCreateRequestApiModel data = new()
            {
                CustomerId = Customer.CustomerId,
                Discount = Discount,
                ReturnAmount = IsAdvance ? 0 : ReturnAmount,
                AdvanceAmount = IsAdvance ? AdvanceAmount : 0,
                BranchId = SelectedBranch.BranchId,
                PaymentMethodItems = PaymentMethods.Select(x => new PaymentMethodItemApiModel
                {
                    PaymentMethodId = x.Id,
                    PaidAmount = x.PaidAmount
                }).ToList()
            };
            var res = await ApiRequestHandler.MakeApiRequestAsync<DuePaymentResponse>("/Restaurant/api/due-payment", RequestMethod.POST, body: data);
            if (!res.Success)
            {
                App.Notification.Show(res.Message, NotificationType.Error);
                return;
            }
            // Captured once here, so the printed slip shows when the payment was posted, not when
            // the print prompt was answered.
            DateTime date = DateTime.Now;
            App.Notification.Show("Due Payment made successfully", NotificationType.Success);
            _customerManagementStore.NotifyAdded();
            UserInterfaceHelpers.Alert("Confirm!", "Need a Printed Bill ? ", "Yes", async () =>
            {
                PaymentBillPrintingModel pmodel = new()
                {
                    PaymentDate = date,
                    SlipNo = res.Result.TransactionId,
                    ReturnAmount = data.ReturnAmount,
                    Discount = data.Discount,
                    CustomerName = Customer.Name,
                    BranchName = SelectedBranch.Name
                };
                // Only methods with a positive paid amount appear on the slip; names are looked up
                // in PaymentMethods by Id.
                foreach (PaymentMethodItemApiModel pmi in data.PaymentMethodItems)
                {
                    if (pmi.PaidAmount > 0)
                    {
                        var paymentMethodName = PaymentMethods.First(y => y.Id == pmi.PaymentMethodId).Name;
                        pmodel.PaymentMethods.Add(new PaymentMethod
                        {
                            Name = paymentMethodName,
                            Amount = pmi.PaidAmount
                        });
                    }
                }
                await PrintBill(pmodel);
            }, "No", null, true, AlertType.Information);
            // Runs right after the print prompt is shown, whether or not the user chooses to
            // print.
            WindowHelper.CloseActiveWindow();
        }
        private async Task PrintBill(PaymentBillPrintingModel data)
        {
            try
            {
                // Uses the first invoice-printer record in the local database; a missing record or
                // printer name stops printing with an alert.
                InvoicePrinterModel? settings = CrystalDatabase.Instance.GetData<InvoicePrinterModel>().FirstOrDefault();
                if (settings?.PrinterName == null)
                {
                    UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing", "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
                var companyDetail = await CompanyHelper.GetCompanyDetailAsync();
                PaymentSlip bs = new(data, companyDetail);
                bs.Print(settings.PrinterName);
                App.Notification.Show("Bill Printed Successfully", NotificationType.Success);
                return;
            }
            catch (Exception ex)
            {
                App.Notification.Show(ex.Message, NotificationType.Error);
                return;
            }

        }

    }
}
