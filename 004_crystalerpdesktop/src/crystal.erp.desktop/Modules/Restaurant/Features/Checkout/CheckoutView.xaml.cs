/*
 * Keeps a checkout view's amount and percent discounts in step as the user types, deriving each
 * from the view model's Total, zeroing both on bad or out-of-range input, then recomputing through
 * CalculateTotal; checkout data loads after the view loads.
 */
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using System;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Checkout
{
    public partial class CheckoutView
    {
        private readonly CheckoutViewModel _vm;
        public CheckoutView(RestaurantTableViewModel table)
        {
            InitializeComponent();
            DataContext = _vm = new(table);

            this.Loaded += CheckoutView_Loaded;

            DiscountBox.KeyUp += (s, e) =>
            {
                try
                {
                    var discount = decimal.Parse(DiscountBox.Text);
                    // The expression reduces to discount / Total * 100, so 30 off 200 gives 15; a
                    // zero Total throws and falls into the reset below.
                    _vm.DiscountPercent = Math.Round(((_vm.Total - (_vm.Total - discount)) / _vm.Total) * 100, 2);
                    if (_vm.DiscountPercent > 100 || _vm.DiscountPercent < 0)
                    {
                        _vm.Discount = _vm.DiscountPercent = 0;
                        return;
                    }
                }
                catch
                {
                    _vm.Discount = _vm.DiscountPercent = 0;
                    return;
                }
                finally
                {
                    // Finally runs even after the early returns, so the total is recomputed on
                    // every keystroke.
                    _vm.CalculateTotal(_vm.Total);
                }
            };

            DiscountPercentBox.KeyUp += (s, e) =>
            {
                try
                {
                    var percent = decimal.Parse(DiscountPercentBox.Text);
                    // Zero counts as invalid and resets both; 10 percent of 250 gives 25.
                    if (percent > 0 && percent <= 100)
                        _vm.Discount = Math.Round(((percent / 100) * _vm.Total), 2);
                    else
                        _vm.Discount = _vm.DiscountPercent = 0;
                }
                catch
                {
                    _vm.Discount = _vm.DiscountPercent = 0;
                    return;
                }
                finally
                {
                    _vm.CalculateTotal(_vm.Total);
                }
            };

        }

        private async void CheckoutView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

            await _vm.LoadCheckoutDataAsync();

            // Focus waits until the data has loaded.
            DiscountBox.Focus();
        }
    }
}
