/*
 * Runs the billing screen for one table. The view model built from the table is the data context,
 * and its billing data loads once the window has loaded. Closing disposes the view model unless
 * the close is cancelled. Ctrl+F focuses the search box.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Views;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing
{
    public partial class BillingView : BaseView
    {
        private readonly BillingViewModel _vm;
        public BillingView(RestaurantTableViewModel table)
        {
            InitializeComponent();
            DataContext = _vm = new BillingViewModel(table);

            Loaded += BillingView_Loaded;
            Closing += (s, e) =>
            {
                // Any course item named "Pending" brings up a confirmation alert, whose "No"
                // action sets e.Cancel so the window stays open.
                if (_vm.OrderMenuCourseItems.Any(x => x.Name == "Pending"))
                {
                    Activate();
                    UserInterfaceHelpers.Alert("Are you sure?", "You want to exit? There are some pending items left, please exit with caution", "Yes", () => _vm.Dispose(), "No", () => e.Cancel = true, true, AlertType.Information);
                }

                // Checked on every close attempt, so the view model is disposed here whenever
                // nothing has set Cancel.
                if (!e.Cancel)
                {
                    _vm.Dispose();
                }
            };
            InputBindings.Add(new KeyBinding { Key = Key.F, Modifiers = ModifierKeys.Control, Command = new Command(() => SearchBox.Focus()) });
        }

        private async void BillingView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.LoadBillingDataAsync();
        }
    }
}
