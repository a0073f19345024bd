/*
 * Code-behind that binds a KOT printer settings view model and starts loading its per-section
 * printer rows once the view has loaded.
 */
using crystal.erp.desktop.Views;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;

namespace crystal.erp.desktop.Modules.Restaurant.Views.PrinterSetting;

/// <summary>
/// Interaction logic for KotPrinterSettingView.xaml
/// </summary>
public partial class KotPrinterSettingView : BaseView
{
    public KotPrinterSettingView()
    {
        InitializeComponent();
        DataContext = new KotPrinterSettingViewModel();

        Loaded += KotPrinterSettingView_Loaded;
    }

    private async void KotPrinterSettingView_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
        // The pattern check skips loading if DataContext has been replaced by an object of another
        // type.
        if (DataContext is KotPrinterSettingViewModel vm)
        {
            await vm.GetKotPrinterSettingsAsync();
        }
    }
}
