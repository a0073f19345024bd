/*
 * Code-behind that binds a new invoice printer settings view model and asks it to read the stored
 * printer once the view has loaded.
 */
using crystal.erp.desktop.Views;

namespace crystal.erp.desktop.Modules.Restaurant.Views.PrinterSetting;

/// <summary>
/// Interaction logic for InvoicePrinterSettingView.xaml
/// </summary>
public partial class InvoicePrinterSettingView : BaseView
{
    private InvoicePrinterSettingViewModel _vm;

    public InvoicePrinterSettingView()
    {
        InitializeComponent();
        DataContext = _vm = new();

        Loaded += InvoicePrinterSettingView_Loaded;
    }

    private void InvoicePrinterSettingView_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
        // Loading also creates the stored printer row when none exists yet.
        _vm.GetInvoicePrinter();
    }
}
