/*
 * Lets the user choose which printer receives invoices and saves the choice in the local database.
 * The selectable list holds the network printers, plus a no-print entry. GetInvoicePrinter must
 * run before saving, because it loads the database row that SaveInvoicePrinter later modifies.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using Notification.Wpf;
using System.Diagnostics.CodeAnalysis;

namespace crystal.erp.desktop.Modules.Restaurant.Views.PrinterSetting;

public partial class InvoicePrinterSettingViewModel : ObservableBase
{
    private InvoicePrinterDbModel printer;

    public InvoicePrinterSettingViewModel()
    {
        Printers = Crystal.ERP.Desktop.Helpers.PrinterHelper.GetNetworkPrinters();
        // The no-print entry is appended after the network printers, so it is always offered.
        Printers.Add(Crystal.ERP.Desktop.Helpers.PrinterHelper.NoPrint);
    }

    public void GetInvoicePrinter()
    {
        // Seeds one row set to no-print when the table is empty. This lets the FirstOrDefault call
        // below find a row on first use.
        if (!crystal.erp.desktop.Helpers.Database.CrystalDatabase.Instance.HasData<InvoicePrinterDbModel>())
        {
            crystal.erp.desktop.Helpers.Database.CrystalDatabase.Instance.InsertData(new InvoicePrinterDbModel
            {
                Id = 0,
                PrinterName = Crystal.ERP.Desktop.Helpers.PrinterHelper.NoPrint
            });
        }

        printer = crystal.erp.desktop.Helpers.Database.CrystalDatabase.Instance.GetData<InvoicePrinterDbModel>().FirstOrDefault();
        SelectedPrinter = printer.PrinterName;
    }

    [ObservableProperty]
    public partial string SelectedPrinter { get; set; }

    [ObservableProperty]
    public partial List<string> Printers { get; set; }

    /// <summary>
    /// The toolkit generates a command for this method, which the view can bind to.
    /// </summary>
    [RelayCommand]
    public void SaveInvoicePrinter()
    {
        // Overwrites the name on the same row object that GetInvoicePrinter loaded and writes that
        // row back, rather than inserting a new one.
        printer.PrinterName = SelectedPrinter;
        crystal.erp.desktop.Helpers.Database.CrystalDatabase.Instance.UpdateData(printer);
        App.Notification.Show("Success", "Printer saved successfully", NotificationType.Success);
    }
}
