/*
 * Hosts the customer list window for one table id. It builds its view model, loads customers once
 * the window is shown, and disposes the view model when the window closes. Clearing the search box
 * brings back the full list through the search command.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using crystal.erp.desktop.Views;

namespace crystal.erp.desktop.Modules.Restaurant.Views;
/// <summary>
/// Interaction logic for CustomerListView.xaml
/// </summary>
public partial class CustomerListView : BaseView
{
    private readonly CustomerListViewModel _vm;

    public CustomerListView(long tableId)
    {
        InitializeComponent();
        DataContext = _vm = new CustomerListViewModel(tableId);
        Loaded += CustomerListView_Loaded;
        Closing += (s, e) => _vm.Dispose();

        SearchBox.TextChanged += (s, e) =>
        {
            if (string.IsNullOrWhiteSpace(SearchBox.Text))
            {
                _vm.SearchCommand.Execute(string.Empty);
            }
        };
    }

    private async void CustomerListView_Loaded(object sender, RoutedEventArgs e)
    {
        // Focus moves to the search box only after the load has finished.
        await _vm.GetCustomersAsync();
        SearchBox.Focus();
    }

    private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        _vm.FilterCustomer(SearchBox.Text);
    }
}
