/*
 * Shows the restaurant dashboard: it creates its view model as the data context, loads the
 * dashboard data once the window is shown, and blocks closing with an alert while any billing
 * window is still open.
 */
using System.Linq;
using System.Windows;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Views;

namespace crystal.erp.desktop.Modules.Restaurant.Views;

public partial class RestaurantDashboardView : BaseView
{
    private readonly RestaurantDashboardViewModel _vm;

    public RestaurantDashboardView()
    {
        InitializeComponent();
        DataContext = _vm = new RestaurantDashboardViewModel();
        Loaded += RestaurantDashboardView_Loaded;
        // Setting Cancel keeps this window open as long as any BillingView exists.
        Closing += (s, e) => {
            if (WindowHelper.GetWindowsOfType<BillingView>().Any())
            {
                e.Cancel = true;
                UserInterfaceHelpers.Alert("Error", "Please close all the billing windows before exit", "OK");
            }
        };
    }

    /// <summary>
    /// The load runs after the window has loaded, so the constructor itself does not wait on the
    /// data.
    /// </summary>
    private async void RestaurantDashboardView_Loaded(object sender, RoutedEventArgs e)
    {
        await _vm.LoadDashboardDataAsync();
    }

}
