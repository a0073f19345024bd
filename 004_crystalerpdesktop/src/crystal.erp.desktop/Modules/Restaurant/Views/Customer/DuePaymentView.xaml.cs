/*
 * Wires a due-payment view to a view model built from the given customer: once loaded, it fetches
 * branch info and then payment methods, a checkbox sets the view model's advance flag, and closing
 * disposes the view model.
 */
using crystal.erp.desktop.Helper.CurrencyExpressionBulider.Models;
using crystal.erp.desktop.Modules.Restaurant.Cache.CurrencyCache;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer.CustomerDue;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Customer
{

    public partial class DuePaymentView
    {
        DeuPaymentViewModel _vm;
        public DuePaymentView(RestaurantCustomerResponseApiModel customer)
        {
            InitializeComponent();
            this.DataContext = _vm = new DeuPaymentViewModel(customer);
            this.Loaded += DuePaymentView_Loaded;
            this.Closing += DuePaymentView_Closing;
        }

        private void DuePaymentView_Closing(object sender, CancelEventArgs e)
        {
            _vm.Dispose();
        }

        private async void DuePaymentView_Loaded(object sender, RoutedEventArgs e)
        {
            // Awaited one after the other, so payment methods are requested only after branch info
            // has finished loading.
            await _vm.GetBranchInfoAsync();
            await _vm.GetPaymentMethodsAsync();
        }
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checked and Unchecked together keep IsAdvance equal to the checkbox's state.
            _vm.IsAdvance = true;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            _vm.IsAdvance = false;
        }

    }
}
