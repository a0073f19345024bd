/*
 * Shows a restaurant customer's statement entries and prints the invoice behind a selected entry.
 * The view builds its view model from the customer passed in and loads the statements once the
 * view has loaded. Printing first checks the selection and looks up a locally configured invoice
 * printer. It then fetches the invoice and, when the entry names a customer, that customer's
 * contact details, and sends it all to the invoice printer.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.Features.Customer;
using crystal.erp.desktop.Views;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomerStatement;
using Crystal.Erp.Contracts.EndPoints;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Customer.Statement;
/// <summary>
/// Interaction logic for CustomerStatementView.xaml
/// </summary>
public partial class CustomerStatementView : BaseView
{
    private CustomerStatementViewModel _vm;
    public CustomerStatementView(RestaurantCustomerResponseApiModel customer)
    {
        InitializeComponent();
        DataContext = _vm = new CustomerStatementViewModel(customer);
        Loaded += CustomerStatementView_Loaded;
    }

    private async void CustomerStatementView_Loaded(object sender, RoutedEventArgs e)
    {
        // Statements are fetched on Loaded rather than in the constructor, so the request runs
        // only once the view has loaded.
        await _vm.GetStatement();
    }
}

public partial class CustomerStatementViewModel : ObservableBase
{
    private readonly RestaurantCustomerResponseApiModel _customer;
    public CustomerStatementViewModel(RestaurantCustomerResponseApiModel customer)
    {
        _customer = customer;
    }

    [ObservableProperty]
    public partial List<RestaurantCustomerStatementResponseApiModel> CustomerStatements { get; set; }

    [ObservableProperty][NotifyPropertyChangedFor(nameof(HasOrders))]
    public partial RestaurantCustomerStatementResponseApiModel? SelectedStatement { get; set; }

    /// <summary>
    /// With no selection, the comparison null &gt; 0 is false. The attribute on SelectedStatement
    /// raises a change for this property whenever the selection changes.
    /// </summary>
    public bool HasOrders => SelectedStatement?.OrderDetails.Count > 0;

    public async Task GetStatement()
    {
        // Statements are requested for the customer given to the constructor, with its id passed
        // as the customerId query value.
        var res = await ApiHelper.ApiClient.GetAsync<List<RestaurantCustomerStatementResponseApiModel>>("/Restaurant/api/customer-statement",
            new Dictionary<string, string?> { { "customerId", _customer.CustomerId.ToString() } });
        if (!res.IsSuccess)
            return;
        CustomerStatements = res.Result!;
    }


    [RelayCommand]
    private async Task PrintInvoice()
    {
        if (SelectedStatement == null)
        {
            App.Notification.Show("Error", "Please select a statement to print", Notification.Wpf.NotificationType.Error);
            return;
        }
        if (!SelectedStatement.InvoiceId.HasValue)
        {
            App.Notification.Show("Error", "No invoice found for this statement", Notification.Wpf.NotificationType.Error);
            return;
        }
        try
        {
            // Only the first invoice printer stored in the local database is used. No rows, or a
            // null result, both leave printerName null.
            var printerName = CrystalDatabase.Instance.GetData<Modules.Restaurant.DbModel.InvoicePrinterDbModel>()
               ?.FirstOrDefault()?.PrinterName;

            if (printerName is null)
            {
                UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing");
                return;
            }

            // The print endpoint is called before the invoice is fetched, and printing continues
            // whatever this call returns.
            var updateResult = await ApiHelper.ApiClient.GetAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(RestaurantEndPoint.RestaurntInvoicePrint(SelectedStatement.InvoiceId.Value));
            // The branch id is parsed from user settings; a value that is not a number throws and
            // is logged by the catch below.
            var res = await ApiHelper.ApiClient.GetAsync<Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice.RestaurantInvoiceResponseApiModel>(
                   RestaurantEndPoint.GetRestaurantInvoice(SelectedStatement.InvoiceId.Value, long.Parse(UserSettings.BranchId)));

            if (res.IsSuccess is false)
            {
                return;
            }
            var company = await CompanyHelper.GetCompanyDetailAsync();
            // These blank contact fields are what gets printed when the statement has no customer.
            var customer = new RestaurantCustomerResponseApiModel
            {
                Name = "",
                Email = "",
                PrimaryMobile = ""
            };
            if (SelectedStatement.CustomerId.HasValue)
            {
                var customerResponse = await ApiHelper.ApiClient.GetAsync<RestaurantCustomerResponseApiModel>(RestaurantEndPoint.GetSingleCustomer(SelectedStatement.CustomerId), new Dictionary<string, string?> { { "customerId", SelectedStatement.CustomerId.ToString() } });
                // A failed customer lookup cancels the print rather than printing with blank
                // details.
                if (customerResponse.IsSuccess is false)
                {
                    return;
                }
                customer.Name = customerResponse.Result!.Name;
                customer.Email = customerResponse.Result.Email;
                customer.PrimaryMobile = customerResponse.Result.PrimaryMobile;
            }

            // Both date arguments get today's date in the Nepali short format.
            Print.RestaurantInvoicePrint printer = new(res.Result!, company, customer,
                    Crystal.ERP.Desktop.Helpers.DateTimeHelper.ToNepaliShortDate(DateTime.Now), Crystal.ERP.Desktop.Helpers.DateTimeHelper.ToNepaliShortDate(DateTime.Now), false);

            printer.Print(printerName);

        }
        catch (Exception ex)
        {
            // Any exception from the lookups or the printing is logged without notifying the user.
            App.LogError(ex);
        }
    }
}
