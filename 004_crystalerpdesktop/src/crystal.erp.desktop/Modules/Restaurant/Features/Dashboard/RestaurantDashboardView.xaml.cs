/*
 * Ties the restaurant dashboard window to its view model: data loads when the window is loaded,
 * and closing is refused while a billing window remains open; otherwise the view model is
 * disposed.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Features.Billing;
using System.Linq;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Dashboard
{
    /// <summary>
    ///     Restaurant dashboard view.
    /// </summary>
    public partial class RestaurantDashboardView
    {
        private readonly RestaurantDashboardViewModel _vm;

        public RestaurantDashboardView()
        {
            InitializeComponent();

            // The same instance serves as DataContext and is kept in _vm so the Loaded and Closing
            // handlers reach it.
            DataContext = _vm = new RestaurantDashboardViewModel();
            Loaded += RestaurantDashboardView_Loaded;
            Closing += (s, e) =>
            {
                if (WindowHelper.GetWindowsOfType<BillingView>(includeInherit: false).Any())
                {
                    // Cancelling keeps the dashboard open and skips disposal, so the view model
                    // stays usable.
                    e.Cancel = true;
                    UserInterfaceHelpers.Alert("Error", "Please close all the billing windows before exit", "OK", null, "Cancel", null, false, AlertType.Error);
                }
                else
                {
                    _vm.Dispose();
                }
            };
        }

        private async void RestaurantDashboardView_Loaded(object sender, RoutedEventArgs e) => await _vm.LoadDashboardDataAsync();
    }
}
