/*
 * Code-behind for a customer edit-or-create window: it builds a view model from the customer, the
 * update flag and -1L, initializes its data once loaded, and loads state info whenever the country
 * selection changes.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer.CustomerDue;
using Humanizer;
using Microsoft.IdentityModel.Tokens;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Customer
{
    public partial class UpdateOrCreateCustomerView : Window
    {
        UpdateOrCreateCustomerViewModel _vm;
        public UpdateOrCreateCustomerView(RestaurantCustomerResponseApiModel customer, bool update = false)
        {
            InitializeComponent();

            // When the caller omits update, false is passed.
            this.DataContext = _vm = new UpdateOrCreateCustomerViewModel(customer, update, -1L);

            this.Loaded += UpdateOrCreateCustomerView_Loaded;
        }


        private async void UpdateOrCreateCustomerView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.InitializeData();
        }

        private async void countryComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If there is no selected country, no state request is made and its Id is never read.
            if (_vm.SelectedCountry == null)
                return;
            await _vm.GetStateInfo(_vm.SelectedCountry.Id);
        }
    }
}
