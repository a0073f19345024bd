/*
 * Window code-behind that wraps a customer in a view model, loads its data once shown, and fetches
 * state info when a country is picked.
 */
using System.Windows;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Customer;

public partial class UpdateOrCreateCustomerView : Window
{
    private UpdateOrCreateCustomerViewModel _vm;
    public UpdateOrCreateCustomerView(RestaurantCustomerResponseApiModel customer, bool update = false)
    {
       
       InitializeComponent();
       
       // The same instance is kept in _vm so the event handlers below can reach it.
       DataContext = _vm = new(customer, update);
       Loaded += UpdateOrCreateCustomerView_Loaded;
        
    }

    private async void UpdateOrCreateCustomerView_Loaded(object sender, RoutedEventArgs e)
    {
        await _vm.InitializeData();
    }

    private async void countryComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      // Skips the lookup when the selection is cleared, since there is no country Id to pass.
      if (_vm.SelectedCountry == null) return;
      await  _vm.GetStateInfo(_vm.SelectedCountry.Id);
    }
}
