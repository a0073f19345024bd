/*
 * Lists restaurant invoices filtered by a date range and an optional branch, and prints the
 * selected invoice. InitializeAsync runs the invoice and branch fetches together. The filter
 * commands rerun GetInvoices, either with the current values or after resetting them. Printing
 * reads the invoice printer stored in the local database and calls the invoice print endpoint. It
 * then fetches the full invoice, the company details and, if there is one, the customer, and
 * passes them all to RestaurantInvoicePrint. IsBusy is shared by initialization and the invoice
 * fetch.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.Print;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.EndPoints;
using System.Collections.ObjectModel;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Report.Invoice
{
    public partial class InvoiceListViewModel : ObservableBase
    {
        /// <summary>
        /// GetInvoices replaces this list only when a successful response carries non-null data;
        /// otherwise the previous list stays.
        /// </summary>
        [ObservableProperty] List<RestaurantInvoiceResponseApiModel> invoices;

        /// <summary>
        /// Changing the selection also raises a change notification for IsInvoiceSelected, so
        /// bindings on that computed property refresh.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsInvoiceSelected))]
        RestaurantInvoiceResponseApiModel selectedInvoice;

        [ObservableProperty] ObservableCollection<BranchResponseApiModel> branches;
        /// <summary>
        /// Null means no branch filter, and GetInvoices then omits the BranchId query value.
        /// </summary>
        [ObservableProperty] BranchResponseApiModel? selectedBranch;
        /// <summary>
        /// Both dates start at the moment the view model is created, so the first load uses the
        /// same day for both bounds.
        /// </summary>
        [ObservableProperty] DateTime startingDate = DateTime.Now;

        [ObservableProperty]
        DateTime endingDate = DateTime.Now;

        public bool IsInvoiceSelected => SelectedInvoice != null;

        public async Task InitializeAsync()
        {
            IsBusy = true;
            // The two requests run concurrently, and neither depends on the other's result.
            await Task.WhenAll(GetInvoices(), GetBranches());
            IsBusy = false;
        }
        public async Task GetInvoices()
        {
            IsBusy = true;
            // Both bounds are formatted with DateTimeHelper.ToNepaliShortDate and sent as the
            // fromDateNepali and toDateNepali query values.
            string fromDateString = DateTimeHelper.ToNepaliShortDate(StartingDate);
            string toDateString = DateTimeHelper.ToNepaliShortDate(EndingDate);
            var queryParams = new Dictionary<string, string>
            {
                { "fromDateNepali", fromDateString },
                { "toDateNepali", toDateString }
            };
            if (SelectedBranch is not null)
            {
                queryParams.Add("BranchId", SelectedBranch.BranchId.ToString());
            }
            // The Kendo-style response wraps the rows, so the list is read from Result.Data.
            var res = await ApiClient.GetKendoAsync<RestaurantInvoiceResponseApiModel>($"/Restaurant/api/invoice", queryParams);

            // IsBusy is cleared before the success check, so a failed request does not leave the
            // view busy.
            IsBusy = false;
            if (!res.IsSuccess) return;

            if (res.Result.Data != null)
            {
                Invoices = res.Result.Data;
            }
        }

        public async Task GetBranches()
        {
            // On failure Branches is left as it was, which is unset before the first successful
            // load.
            var res = await ApiClient.GetAsync<List<BranchResponseApiModel>>("/api/branch");
            if (!res.IsSuccess) return;

            // The returned list is wrapped in a new ObservableCollection rather than merged into
            // the old one.
            Branches = new(res.Result);
        }


        [RelayCommand]
        private async Task ApplyFilter()
        {
            await GetInvoices();
        }

        [RelayCommand]
        private async Task ClearFilter()
        {
            // Resets the filters to their initial state, with no branch and both dates set to now,
            // then reloads.
            SelectedBranch = null;
            StartingDate = DateTime.Now;
            EndingDate = DateTime.Now;
            await GetInvoices();
        }

        [RelayCommand]
        private async Task PrintInvoice()
        {
            try
            {
                // The first stored InvoicePrinterDbModel row supplies the printer name. If there
                // is no row or no name, an alert is shown before any network call.
                var printSetup = CrystalDatabase.Instance.GetData<InvoicePrinterDbModel>(null).FirstOrDefault();

                var printerName = printSetup?.PrinterName;
                if (printerName == null)
                {
                    UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing",
                        "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
                // SelectedInvoice must be set; a null selection throws here and is caught below.
                // The result of this print endpoint call is not checked.
                await ApiClient.GetAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(RestaurantEndPoint.RestaurntInvoicePrint(SelectedInvoice.InvoiceId));

                // The branch comes from UserSettings.BranchId parsed as a long, not from the
                // branch filter. A non-numeric value throws and is logged by the catch.
                ApiResponse<RestaurantInvoiceResponseApiModel> res = await ApiClient.GetAsync<RestaurantInvoiceResponseApiModel>(RestaurantEndPoint.GetRestaurantInvoice(SelectedInvoice.InvoiceId, long.Parse(UserSettings.BranchId)));

                if (!res.IsSuccess)
                    return;

                CompanyResponseApiModel company = await CompanyHelper.GetCompanyDetailAsync();
                // Invoices without a CustomerId print with these empty strings.
                RestaurantCustomerResponseApiModel customer = new RestaurantCustomerResponseApiModel
                {
                    Name = "",
                    Email = "",
                    PrimaryMobile = "",
                };
                if (SelectedInvoice.CustomerId != null)
                {
                    // The customer id is passed both to the endpoint builder and as a customerId
                    // query value.
                    ApiResponse<RestaurantCustomerResponseApiModel> resCustomer = await ApiClient.GetAsync<RestaurantCustomerResponseApiModel>(
                    RestaurantEndPoint.GetSingleCustomer(SelectedInvoice.CustomerId),
                    new()
                    {
                        {"customerId",SelectedInvoice.CustomerId.ToString() }
                    });
                    // A failed customer lookup abandons the whole print.
                    if (!resCustomer.IsSuccess)
                        return;
                    customer.Name = resCustomer.Result.Name;
                    customer.Email = resCustomer.Result.Email;
                    customer.PrimaryMobile = resCustomer.Result.PrimaryMobile;
                }

                // Both date arguments are today's date, and the final flag is passed as false.
                RestaurantInvoicePrint invoicePrint = new RestaurantInvoicePrint(res.Result,
                                                                        company,
                                                                        customer,
                                                                        DateTimeHelper.ToNepaliShortDate(DateTime.Now),
                                                                        DateTimeHelper.ToNepaliShortDate(DateTime.Now),
                                                                        false);
                invoicePrint.Print(printerName);
            }
            catch (Exception ex)
            {
                // Any exception is only logged; the user sees no alert.
                App.LogError(ex);
            }
        }
    }
}
