/*
 * Loads the open order for a table and holds the order total, discount and payable amount that the
 * slip view edits. It prints a pre-invoice for that order to the invoice printer stored in the
 * local database. GetCurrentOrderAsync must succeed first, because it fills the order that
 * printing reads. Separate busy and printing flags stop either operation from running twice at the
 * same time. ButtonText follows the printing flag.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Print;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.EndPoints;
using Notification.Wpf;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Views.OrderSlip;

public partial class OrderSlipViewModel : ObservableBase
{
    private readonly RestaurantTableViewModel _table;
    private readonly long _orderId;
    /// <summary>
    /// Assigned only after a successful fetch in GetCurrentOrderAsync, and read by PrintAsync to
    /// build the slip.
    /// </summary>
    private TableOrderResponseApiModel _order;

    [ObservableProperty] public decimal total;
    [ObservableProperty] public decimal totalPayable;
    [ObservableProperty] public decimal discount;
    [ObservableProperty] public decimal discountPercent;

    public OrderSlipViewModel(RestaurantTableViewModel table, long orderId)
    {
        _table = table;
        _orderId = orderId;

        PrintCommand = new Command(async _ =>
        {
            await PrintAsync();
        });
    }

    public async Task GetCurrentOrderAsync()
    {
        // A second call that arrives while a fetch is in progress is ignored instead of being
        // queued.
        if (IsBusy) return;

        try
        {
            IsBusy = true;

            var str = RestaurantEndPoint.GetOpenTableOrder(_table.Id);

            var result = await ApiHelper.ApiClient.GetAsync<TableOrderResponseApiModel>(str);

            // When the API call fails, the method leaves the totals, the order and DataLoaded
            // unchanged. The finally block still clears IsBusy.
            if (!result.IsSuccess)
                return;

            // The payable amount starts equal to the order total, which means no discount has been
            // applied yet.
            Total = TotalPayable = result.Result.OrderTotal;

            _order = result.Result;

            DataLoaded = true;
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

    public ICommand PrintCommand { get; }

    private async Task PrintAsync()
    {
        // Repeated print requests are dropped while a print is running. The same flag switches the
        // button label to "Printing..".
        if (IsPrinting) return;

        try
        {
            IsPrinting = true;

            // The first stored invoice printer row is used. When no row exists, an error
            // notification is shown and nothing is printed.
            var printer = crystal.erp.desktop.Helpers.Database.CrystalDatabase
                .Instance.GetData<InvoicePrinterDbModel>()
                .FirstOrDefault();

            if (printer is null)
            {
                App.Notification.Show("Error", "Invoice Pritner is not selected.", NotificationType.Error);
                return;
            }

            var printerName = printer.PrinterName;

            var company = await CompanyHelper.GetCompanyDetailAsync();

            // The slip carries the current discount amount, not the percentage.
            var print = new PreInvoice
            {
                Customer = new CustomerResponseApiModel
                {
                    FullName = _order.CustomerName,
                    MobileNumber = _order.CustomerNumber
                },
                RestaurantTable = new RestaurantTable
                {
                    Name = _table.Name,
                    BranchName = _table.BranchName
                },
                Orders = _order.OrderItems,
                TableOrder = _order,
                Company = company,
                Discount = Discount
            };

            print.Print(printerName);
        }
        catch (Exception ex)
        {
            App.LogError(ex);
        }
        finally
        {
            IsPrinting = false;
        }
    }

    [ObservableProperty] [NotifyPropertyChangedFor(nameof(ButtonText))] public partial bool IsPrinting { get; set; }

    public string ButtonText => IsPrinting ? "Printing.." : "Print";
}
