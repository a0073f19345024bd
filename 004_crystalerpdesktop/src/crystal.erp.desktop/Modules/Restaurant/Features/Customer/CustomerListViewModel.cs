/*
 * Backs a customer list screen: it loads restaurant customers from the API, sorts them by name,
 * and exposes commands to search, select, and open statement, due-payment and edit or create
 * windows for the selected customer. Two named dispatchers from the Unity container link it to
 * other screens. When the one named "CustomerCreated" raises Created, the list reloads. The one
 * keyed by table id receives the chosen customer. IsBusy makes overlapping loads return early, and
 * AllCustomers holds the last full list for local filtering.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Serilog;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Customer;

public partial class CustomerListViewModel : ObservableBase
{
    private readonly CustomerEventDispatcher _customerManagementStore;
    private readonly CustomerEventDispatcher _customerStore;

    [ObservableProperty]
    public ObservableCollection<RestaurantCustomerResponseApiModel> customers = [];
    private List<RestaurantCustomerResponseApiModel>? AllCustomers {  get; set; }

    [ObservableProperty] private bool isCustomerManagement;

    public ICommand SelectCustomerCommand { get; }
    public ICommand SearchCommand { get; }
    public ICommand ResetSearchCommand { get; } 
    public RestaurantCustomerResponseApiModel? SelectedCustomer { get; set; }

    public CustomerListViewModel(long tableId)
    {
        // A new dispatcher is registered under "CustomerCreated" for each view model, and the next
        // line resolves that same name, so this instance subscribes to it.
        App.Container.RegisterInstance("CustomerCreated", new CustomerEventDispatcher());
        _customerManagementStore = App.Container.Resolve<CustomerEventDispatcher>("CustomerCreated");
        // The name is built from the table id, so tableId 5 resolves "Table5". SelectCustomer
        // sends the chosen customer there.
        _customerStore = App.Container.Resolve<CustomerEventDispatcher>($"Table{tableId}");
        SelectCustomerCommand = new Command(SelectCustomer);
        RefreshCommand = new Command(async _ => { await GetCustomersAsync(true); });
        ResetSearchCommand = new Command(async _ => { await GetCustomersAsync(false); });
        SearchCommand = new Command<string>((term) =>
        {
            SearchCustomer(term);
        });
        // A table id of -1 means the list is opened for customer management rather than for a
        // table.
        IsCustomerManagement = tableId == -1;
        _customerManagementStore.Created += customerAdded;
    }

    /// <summary>
    /// Fetches the full list from the API again instead of reusing AllCustomers. It keeps names
    /// containing the lower-cased term, ordered by name. A null term becomes empty, which matches
    /// every name.
    /// </summary>
    private void SearchCustomer(string name)
    {
        name = name?.ToLowerInvariant() ?? string.Empty;

        // The whole fetch and the replacement of Customers run through the main-thread helper.
        UserInterfaceHelpers.RunOnMainThread(async () =>
        {
            var result = await ApiHelper.ApiClient.GetAsync<List<RestaurantCustomerResponseApiModel>>("/Restaurant/api/customer");
            if (!result.IsSuccess) return;

            Customers = new ObservableCollection<RestaurantCustomerResponseApiModel>(
                result.Result
                    .Where(x => x.Name.ToLowerInvariant().Contains(name))
                    .OrderBy(x => x.Name)
            );
        });
    }

    /// <summary>
    /// Reloads the list when the CustomerCreated dispatcher raises Created. The returned task is
    /// not awaited.
    /// </summary>
    private void customerAdded()
    {
        GetCustomersAsync(true);
    }

    private void SelectCustomer()
    {
        // An id of zero or less counts as no selection, just like null.
        if (SelectedCustomer == null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", null, "Cancel", null, false, Controls.AlertType.Error);
            return;
        }
        // Closes the list window first, then passes the customer to the table's dispatcher.
        WindowHelper.CloseActiveWindow();
        _customerStore.NotifySelected(SelectedCustomer);
    }

    public async Task GetCustomersAsync(bool refresh = false)
    {
        // DataLoaded is cleared before the busy check. A call that returns early during another
        // load leaves it false until that load sets it true.
        DataLoaded = false;

        if (IsBusy) return;

        try
        {
            IsBusy = true;
            var result = await ApiHelper.ApiClient.GetAsync<List<RestaurantCustomerResponseApiModel>>("/Restaurant/api/customer");
            if (!result.IsSuccess)
            {
                // On a failed response, the current Customers and AllCustomers stay as they were,
                // and finally still clears IsBusy.
                return;
            }
            // AllCustomers keeps the API order, while Customers shows the same items sorted by
            // name.
            AllCustomers = result.Result;
            Customers = new ObservableCollection<RestaurantCustomerResponseApiModel>(result.Result.OrderBy(x => x.Name));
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

    /// <summary>
    /// RelayCommand generates a bindable GotoStatementCommand from this method.
    /// </summary>
    [RelayCommand]
    public async Task GotoStatement()
    {
        if (SelectedCustomer == null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", null, "Cancel", null, false, Controls.AlertType.Error);
            return;
        }
        WindowHelper.PushWindow("Customer Statements", new Statement.CustomerStatementView(SelectedCustomer));
    }

    [RelayCommand]
    public async Task GotoDuepayment()
    {
        if (SelectedCustomer == null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", null, "Cancel", null, false, Controls.AlertType.Error);
            return;
        }
        WindowHelper.PushWindow("Due Payment", new DuePaymentView(SelectedCustomer));
    }

    [RelayCommand]
    public async Task UpdateCustomer()
    {
        if (SelectedCustomer == null || SelectedCustomer.CustomerId <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "No customer found, please select a valid customer", "OK", null, "Cancel", null, false, Controls.AlertType.Error);
            return;
        }

        WindowHelper.PushWindow("Update Customer", new UpdateOrCreateCustomerView(SelectedCustomer, true));
    }

    [RelayCommand]
    public async Task AddCustomer()
    {
        // Create mode starts from an empty model and passes false, where the update at 142 passes
        // the selected customer and true.
        WindowHelper.PushWindow("Customers", new UpdateOrCreateCustomerView(new RestaurantCustomerResponseApiModel(), false));
    }

    /// <summary>
    /// Filters the cached AllCustomers without calling the API and keeps the API order rather than
    /// name order. It does nothing before the first successful load.
    /// </summary>
    public async void FilterCustomer(string name)
    {
        if (AllCustomers == null) return;

        Customers = new ObservableCollection<RestaurantCustomerResponseApiModel>(AllCustomers.Where(customer =>
            customer.Name.ToLower().Contains(name.ToLower())
        ));
    }

}
