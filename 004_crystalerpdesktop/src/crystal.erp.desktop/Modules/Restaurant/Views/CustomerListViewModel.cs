/*
 * Lists restaurant customers fetched from the /Restaurant/api/customer endpoint, keeping the
 * unfiltered result in AllCustomers and a filtered, bindable copy in Customers. A selected
 * customer is either handed back to the table's CustomerStore or opened in a statement,
 * due-payment or edit window, and each of these actions rejects a missing selection or an id of
 * zero or less. A store registered under "CustomerCreated" raises Created, which reloads the list
 * with refresh set. SearchCustomer does nothing until GetCustomersAsync has filled AllCustomers.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using crystal.erp.desktop.Modules.Restaurant.Views.Customer;
using crystal.erp.desktop.Modules.Restaurant.Views.Customer.Statement;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Controls;
using Notification.Wpf;

namespace crystal.erp.desktop.Modules.Restaurant.Views;

public partial class CustomerListViewModel : ObservableBase
{
    private readonly CustomerStore _customerManagementStore;
    private readonly CustomerStore _customerStore;

    [ObservableProperty]
    public ObservableCollection<RestaurantCustomerResponseApiModel> customers = new();
    /// <summary>
    /// Holds the last API result in its original order. Searches filter this list rather than
    /// Customers, so narrowing a search never drops customers for later searches.
    /// </summary>
    private List<RestaurantCustomerResponseApiModel> AllCustomers { get; set; }
    public ICommand SelectCustomerCommand { get; }
    public ICommand SearchCommand { get; }
    public ICommand ResetSearchCommand { get; }

    public RestaurantCustomerResponseApiModel SelectedCustomer { get; set; }

    [ObservableProperty]
    private bool isCustomerManagement;

    public CustomerListViewModel(long tableId)
    {
        // A new CustomerStore is registered under "CustomerCreated" and then resolved back, so
        // this view model subscribes to that instance's Created event. The table store is resolved
        // by "Table" plus the id, for example "Table12" for id 12.
        App.Container.RegisterInstance("CustomerCreated", new CustomerStore());
        _customerManagementStore = App.Container.Resolve<CustomerStore>("CustomerCreated");
        _customerStore = App.Container.Resolve<CustomerStore>($"Table{tableId}");

        SelectCustomerCommand = new Command(SelectCustomer);
        RefreshCommand = new Command(async _ => { await GetCustomersAsync(true); });
        ResetSearchCommand = new Command(async _ => { await GetCustomersAsync(); });
        SearchCommand = new Command<string>(term => { SearchCustomer(term); });
        // An id of -1 turns on customer management mode instead of picking a customer for a table.
        IsCustomerManagement = tableId == -1;
        _customerManagementStore.Created += customerAdded;
    }

    private void SearchCustomer(string name)
    {
        // Matching is a case-insensitive substring test. "ALI" becomes "ali" and matches a name
        // such as "Khalid". Results keep AllCustomers' API order, not the name order used after a
        // load.
        name = name?.ToLowerInvariant() ?? string.Empty;
        if (AllCustomers == null) return;
        UserInterfaceHelpers.RunOnMainThread(async () =>
        {
            Customers = new ObservableCollection<RestaurantCustomerResponseApiModel>(AllCustomers.Where(customer => customer.Name.ToLowerInvariant().Contains(name)));
        });
    }

    private void customerAdded()
    {
        GetCustomersAsync(true);
    }

    private void SelectCustomer()
    {
        if (SelectedCustomer is null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", cancelText: "Cancel", type: AlertType.Error);
            return;
        }
        // The active window closes before the table store announces the chosen customer.
        WindowHelper.CloseActiveWindow();
        _customerStore.NotifySelected(SelectedCustomer);
    }

    public async Task GetCustomersAsync(bool refresh = false)
    {
        DataLoaded = false;
        // While a load is in progress, later calls return at once, so overlapping refreshes are
        // dropped rather than queued.
        if (IsBusy) return;
        try
        {
            IsBusy = true;
            var customerListResult = await ApiRequestHandler.MakeApiRequestForListAsync<RestaurantCustomerResponseApiModel>(
              url: $"/Restaurant/api/customer",
              method: RequestMethod.GET,
              refresh: refresh
            );

            // On failure the earlier lists stay in place and DataLoaded stays false.
            if (!customerListResult.Success)
            {
                App.Notification.Show("Error", customerListResult.Message, NotificationType.Error);
                return;
            }

            AllCustomers = customerListResult.Result;
            // The displayed list is sorted by name, while AllCustomers keeps the API order.
            Customers = new(customerListResult.Result.OrderBy(x => x.Name));
            DataLoaded = true;
        }
        catch (Exception ex)
        {
            App.LogError(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    public async Task GotoStatement()
    {
        if (SelectedCustomer is null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", cancelText: "Cancel", type: AlertType.Error);
            return;
        }
        WindowHelper.PushWindow("Customer Statements", new CustomerStatementView(SelectedCustomer));

    }

    [RelayCommand]
    public async Task GotoDuepayment()
    {
        if (SelectedCustomer is null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", cancelText: "Cancel", type: AlertType.Error);
            return;
        }
        WindowHelper.PushWindow("Due Payment", new DuePaymentView(SelectedCustomer));

    }

    [RelayCommand]
    public async Task UpdateCustomer()
    {
        if (SelectedCustomer is null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", cancelText: "Cancel", type: AlertType.Error);
            return;
        }
        WindowHelper.PushWindow("Update Customer", new UpdateOrCreateCustomerView(SelectedCustomer, true));

    }

    [RelayCommand]
    public async Task AddCustomer()
    {
        WindowHelper.PushWindow("Customers", new UpdateOrCreateCustomerView(new(), false));

    }
    /// <summary>
    /// Unlike SearchCustomer, this filter sets Customers directly on the calling thread and uses
    /// culture-sensitive ToLower.
    /// </summary>
    public async void FilterCustomer(string name)
    {
        Customers = new ObservableCollection<RestaurantCustomerResponseApiModel>(AllCustomers.Where(customer => customer.Name.ToLower().Contains(name.ToLower())));
    }
}
