/*
 * Sets up a checkout completion screen: the constructor builds its view model from the invoice id
 * and an optional customer, and once loaded, focus moves to the full-name box.
 */
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Checkout
{
    public partial class CheckoutCompleteView
    {
        private readonly CheckoutCompleteViewModel _vm;
        public CheckoutCompleteView(long invoiceId, RestaurantOrderCheckoutRequestCustomerApiModel customer = null)
        {
            InitializeComponent();
            DataContext = _vm = new CheckoutCompleteViewModel(invoiceId, customer);
            // Focus is set on Loaded, not in the constructor, because an element cannot take
            // keyboard focus until it is in the visual tree.
            this.Loaded += CheckoutCompleteView_Loaded;
        }

        private void CheckoutCompleteView_Loaded(object s, RoutedEventArgs e)
        {
            FullNameBox.Focus();
        }
    }
}
