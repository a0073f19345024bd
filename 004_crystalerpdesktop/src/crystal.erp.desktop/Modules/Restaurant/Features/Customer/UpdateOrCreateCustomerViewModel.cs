/*
 * Backs a form that creates a new restaurant customer or edits an existing one. The constructor
 * fills fixed option lists and, when editing, matches the customer's gender, marital status and
 * opening balance type to them. InitializeData then loads branches, countries with their states,
 * and customer groups in parallel. Each loader picks the customer's current entry when editing, or
 * a default when creating. The button command validates the form, copies the selections onto
 * Customer and sends a PUT or a POST. On success it shows a notification, signals the customer
 * dispatcher and closes the active window.
 */
using System.Collections.ObjectModel;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Crystal.Erp.Contracts.ApiModel.Address.State;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Crm.Customer;
using Crystal.Erp.Contracts.ApiModel.Crm.CustomerGroup;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.EndPoints;

using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;

using Microsoft.AspNetCore.Http.HttpResults;

using Notification.Wpf;

using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Customer;
public partial class UpdateOrCreateCustomerViewModel : ObservableBase
{
    /// <summary>
    /// Resolved under the name "CustomerCreated". Both the create and the update path call
    /// NotifyAdded on it, so listeners hear about either change.
    /// </summary>
    private readonly CustomerEventDispatcher _customerManagementStore;

    [ObservableProperty]
    public partial ObservableCollection<BranchResponseApiModel> Branches { get; set; }

    [ObservableProperty]
    public partial BranchResponseApiModel SelectedBranch { get; set; }

    [ObservableProperty]
    public partial RestaurantCustomerResponseApiModel Customer { get; set; }

    [ObservableProperty]
    public partial ObservableCollection<CountryResponseApiModel> Countries { get; set; }

    [ObservableProperty]
    public partial CountryResponseApiModel SelectedCountry { get; set; }

    [ObservableProperty]
    public partial ObservableCollection<StateResponseApiModel> States { get; set; }

    [ObservableProperty]
    public partial StateResponseApiModel SelectedState { get; set; }

    [ObservableProperty]
    public partial ObservableCollection<string> OpeningBalanceTypes { get; set; }

    [ObservableProperty]
    public partial string SelectedOpeningBalanceType { get; set; }

    [ObservableProperty]
    public partial List<string> Genders { get; set; }

    [ObservableProperty]
    public partial string SelectedGender { get; set; }

    [ObservableProperty]
    public partial List<string> MaritialStatus { get; set; }

    [ObservableProperty]
    public partial string SelectedMaritialStatus { get; set; }

    [ObservableProperty]
    public partial List<CrmCustomerGroupResponseApiModel> CustomerGroup { get; set; }

    [ObservableProperty]
    public partial CrmCustomerGroupResponseApiModel SelectedCustomerGroup { get; set; }

    /// <summary>
    /// Decides edit versus create for every loader and for the save path, and refreshes BtnText
    /// whenever it changes.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(BtnText))]
    public partial bool ForUpdate { get; set; }

    public string BtnText => ForUpdate ? "Update Customer" : "Create Customer";

    #region Constructor
    public UpdateOrCreateCustomerViewModel(RestaurantCustomerResponseApiModel customer,
                                            bool forUpdate = false,
                                            long tableId = -1)
    {
        // Must run first. It fills Genders, MaritialStatus and OpeningBalanceTypes and sets
        // ForUpdate, which the branch below reads; without it the FirstOrDefault calls would run
        // on null lists.
        InitializeValues(customer, forUpdate);

        _customerManagementStore = App.Container.Resolve<CustomerEventDispatcher>("CustomerCreated");

        // Matches ignore case, so a stored "married" selects "Married", and a value not in the
        // list leaves the selection null. A new customer gets the first balance type, "Credit".
        if (ForUpdate)
        {
            //Editing Customer 
            SelectedGender = Genders.FirstOrDefault(gender => gender.Equals(Customer.Gender, StringComparison.CurrentCultureIgnoreCase));
            SelectedMaritialStatus = MaritialStatus.FirstOrDefault(status => status.Equals(Customer.MaritalStatus, StringComparison.CurrentCultureIgnoreCase));
            SelectedOpeningBalanceType = OpeningBalanceTypes.FirstOrDefault(type => type.Equals(Customer.OpeningBalanceType, StringComparison.CurrentCultureIgnoreCase));
        }
        else
        {
            //Adding new Customer 
            SelectedOpeningBalanceType = OpeningBalanceTypes.FirstOrDefault();
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Expected to be called after construction to fill the lookup lists. IsBusy stays true until
    /// all three loads finish.
    /// </summary>
    public async Task InitializeData()
    {
        IsBusy = true;

        // The three loaders start as soon as they are called, here, and run concurrently. WhenAll
        // completes once every one has finished.
        var tasks = Task.WhenAll(GetBranches(),
                                 GetCountriesAndStates(),
                                 GetCustomerGroup());
        try
        {
            await tasks;
        }
        catch (Exception)
        {
            IsBusy = false;
        }
        finally
        {
            IsBusy = false;
        }
    }

    private async Task GetBranches()
    {
        try
        {
            // If the call fails, Branches stays unset and SelectedBranch stays null. Validation
            // later refuses to save in that case.
            var result = await ApiClient.GetAsync<List<BranchResponseApiModel>>("/api/branch");

            if (!result.IsSuccess)
            {
                return;
            }

            Branches = new ObservableCollection<BranchResponseApiModel>(result.Result);

            if (ForUpdate)
            {
                // When editing, this picks the branch whose id equals Customer.BranchId, or null
                // if no branch matches.
                var currentBranch = Branches.FirstOrDefault(branch => branch.BranchId == Customer.BranchId);

                SelectedBranch = currentBranch;
            }
            else
            {
                var selectedBranch = Branches.FirstOrDefault();

                SelectedBranch = selectedBranch;
            }
        }
        catch (Exception ex)
        {
            App.LogError(ex);
        }
    }


    private async Task GetCustomerGroup()
    {
        try
        {
            // A failed result or an exception leaves CustomerGroup unset and its selection null.
            // Exceptions here are swallowed without logging.
            var result = await ApiClient.GetAsync<List<CrmCustomerGroupResponseApiModel>>("/Crm/api/customer-group");

            if (!result.IsSuccess)
            {
                return;
            }

            CustomerGroup = result.Result;

            if (ForUpdate)
            {
                // The customer's group is stored in CustomerCategoryId, so that field is compared
                // with CustomerGroupId.
                SelectedCustomerGroup = CustomerGroup.FirstOrDefault(group => group.CustomerGroupId == Customer.CustomerCategoryId);
            }
            else
            {
                SelectedCustomerGroup = CustomerGroup.FirstOrDefault();
            }
        }
        catch (Exception)
        {

        }
    }

    private async Task GetCountriesAndStates()
    {
        try
        {
            var result = await ApiClient.GetAsync<List<CountryResponseApiModel>>("/api/country");

            if (!result.IsSuccess)
            {
                return;
            }

            Countries = new ObservableCollection<CountryResponseApiModel>(result.Result);

            if (ForUpdate)
            {
                SelectedCountry = Countries.FirstOrDefault(country => country.Id == Customer.CountryId);
            }
            else
            {
                // A new customer defaults to the country named "nepal", compared without case. If
                // no country has that name, SelectedCountry stays null and no states are loaded.
                SelectedCountry = Countries.FirstOrDefault(country => country.Name.Equals("nepal", StringComparison.CurrentCultureIgnoreCase));
            }

            if (SelectedCountry != null)
            {
                // Awaited inside this loader, so States is filled only after a country is chosen.
                // It is loaded for that country.
                await GetStateInfo(SelectedCountry.Id);
            }
        }
        catch (Exception ex)
        {
            App.LogError(ex);
        }
    }

    /// <summary>
    /// The toolkit generates a ButtonClickedCommand from this method for the view to bind to.
    /// </summary>
    [RelayCommand]
    private async Task ButtonClicked()
    {
        try
        {
            // Validation must come first. FillCustomerObject reads SelectedBranch and
            // SelectedCustomerGroup without null checks.
            if (!Validation())
            {
                return;
            }

            FillCustomerObject();

            // Set only after validation passes, so a validation alert never appears while the busy
            // state is on.
            IsBusy = true;

            if (ForUpdate)
            {
                await UpdateCustomer();
            }
            else
            {
                await CreateCustomer();
            }
        }
        catch (Exception ex)
        {
            // Any exception from filling or saving is logged, and the user sees one generic error
            // notification.
            App.LogError(ex);
            App.Notification.Show("Error", "Failed to save the customer.", NotificationType.Error);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Writes the picker selections back onto Customer before it is mapped to a request. Country
    /// and state may be null, while branch and group must already be non-null.
    /// </summary>
    private void FillCustomerObject()
    {
        Customer.BranchId = SelectedBranch.BranchId;
        Customer.OpeningBalanceType = SelectedOpeningBalanceType;
        Customer.CountryId = SelectedCountry?.Id;
        Customer.StateId = SelectedState?.Id;
        Customer.Gender = SelectedGender;
        Customer.MaritalStatus = SelectedMaritialStatus;
        Customer.CustomerCategoryId = SelectedCustomerGroup.CustomerGroupId;
    }

    /// <summary>
    /// Maps Customer onto the update request. PrimaryMobile becomes MobileNumber and
    /// CustomerCategoryId becomes CustomerGroupId.
    /// </summary>
    private async Task UpdateCustomer()
    {
        var requestObj = new RestaurantCustomerUpdateRequestApiModel
        {
            CustomerId = Customer.CustomerId,
            Name = Customer.Name,
            CustomerCode = Customer.CustomerCode,
            MobileNumber = Customer.PrimaryMobile,
            BranchId = Customer.BranchId,
            CustomerGroupId = Customer.CustomerCategoryId,
            NpDob = Customer.NpDob,
            NpAnniversaryDate = Customer.NpAnniversaryDate,
            Email = Customer.Email,
            AddressLine1 = Customer.AddressLine1,
            AddressLine2 = Customer.AddressLine2,
            GooglePlusCode = Customer.GooglePlusCode,
            PostalCode = Customer.PostalCode,
            Gender = Customer.Gender,
            PanNumber = Customer.PanNumber,
            Phone = Customer.Phone,
            SecondaryMobile = Customer.SecondaryMobile,
            CountryId = Customer.CountryId,
            StateId = Customer.StateId,
            MaritalStatus = Customer.MaritalStatus,
            Occupation = Customer.Occupation,
            DueLimit = Customer.DueLimit,
            OpeningBalance = Customer.OpeningBalance,
            OpeningBalanceType = Customer.OpeningBalanceType
        };

        // A failed PUT returns quietly, with no notification, and the window stays open for
        // another try.
        var result = await ApiClient.PutAsync<NoContent>("/Restaurant/api/customer", requestObj);

        if (!result.IsSuccess)
        {
            return;
        }


        App.Notification.Show("Sucess", "Customer Details Update Successfully.", NotificationType.Success);
        // The same "added" signal is raised after an update, so listeners refresh either way.
        _customerManagementStore.NotifyAdded();
        WindowHelper.CloseActiveWindow();
    }

    /// <summary>
    /// Uses the same mapping as UpdateCustomer, minus CustomerId, which is absent from the create
    /// request.
    /// </summary>
    private async Task CreateCustomer()
    {
        var requestObj = new RestaurantCustomerCreateRequestApiModel
        {

            Name = Customer.Name,
            CustomerCode = Customer.CustomerCode,
            MobileNumber = Customer.PrimaryMobile,
            BranchId = Customer.BranchId,
            CustomerGroupId = Customer.CustomerCategoryId,
            NpDob = Customer.NpDob,
            NpAnniversaryDate = Customer.NpAnniversaryDate,
            Email = Customer.Email,
            AddressLine1 = Customer.AddressLine1,
            AddressLine2 = Customer.AddressLine2,
            GooglePlusCode = Customer.GooglePlusCode,
            PostalCode = Customer.PostalCode,
            Gender = Customer.Gender,
            PanNumber = Customer.PanNumber,
            Phone = Customer.Phone,
            SecondaryMobile = Customer.SecondaryMobile,
            CountryId = Customer.CountryId,
            StateId = Customer.StateId,
            MaritalStatus = Customer.MaritalStatus,
            Occupation = Customer.Occupation,
            DueLimit = Customer.DueLimit,
            OpeningBalance = Customer.OpeningBalance,
            OpeningBalanceType = Customer.OpeningBalanceType
        };

        var result = await ApiClient.PostAsync<RestaurantCustomerResponseApiModel>
            ("/Restaurant/api/customer", requestObj);

        // Only success is checked. On failure nothing is shown and the window stays open.
        if (result.IsSuccess)
        {
            App.Notification.Show("Sucess", "Customer Created Sucessfully", NotificationType.Success);

            _customerManagementStore.NotifyAdded();
            WindowHelper.CloseActiveWindow();
        }
    }

    /// <summary>
    /// Replaces States with a new collection for the given country and picks a state. On failure,
    /// the previous States and SelectedState are left unchanged.
    /// </summary>
    public async Task GetStateInfo(long countryId)
    {
        var response = await ApiClient.GetAsync<List<StateResponseApiModel>>(
            SharedApiEndpoints.GetStateOfCountry(countryId));

        if (!response.IsSuccess)
        {
            return;
        }

        // The spread copies the response list into a new ObservableCollection.
        States = [.. response.Result];

        if (ForUpdate)
        {
            // When editing, this matches the stored StateId. States of another country will not
            // contain it, so the selection would be null.
            SelectedState = States.FirstOrDefault(state => state.Id == Customer.StateId);
        }
        else
        {
            SelectedState = States.FirstOrDefault();
        }
    }
    #endregion

    #region Validations And Field Initialization
    /// <summary>
    /// Checks run in a fixed order and stop at the first failure, showing one alert. Email is
    /// optional but must pass ValidatorHelper when given. Country, state, gender and marital status
    /// are not required.
    /// </summary>
    public bool Validation()
    {
        if (string.IsNullOrEmpty(Customer.Name))
        {
            UserInterfaceHelpers.Alert("Validation Error", "Customer Name Required");
            return false;
        }

        if (!String.IsNullOrEmpty(Customer.Email)
                && !ValidatorHelper.IsValidEmail(Customer.Email))
        {
            UserInterfaceHelpers.Alert("Validation Error", "Invalid Customer Email");

            return false;
        }

        if (string.IsNullOrEmpty(Customer.PrimaryMobile))
        {
            UserInterfaceHelpers.Alert("Validation Error", "Customer Primary Mobile requried");
            return false;
        }

        if (SelectedBranch == null)
        {
            UserInterfaceHelpers.Alert("Validation Error", "Branch is a Required Field");

            return false;
        }

        if (SelectedCustomerGroup == null)
        {
            UserInterfaceHelpers.Alert("Validation Error", "Customer Group is Required");
            return false;
        }

        if (string.IsNullOrEmpty(SelectedOpeningBalanceType))
        {
            UserInterfaceHelpers.Alert("Validation Error", "Opening Balance Type is Required");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets the fixed choices offered in the pickers, then takes the caller's customer object and
    /// the mode flag.
    /// </summary>
    private void InitializeValues(RestaurantCustomerResponseApiModel customer, bool forUpdate)
    {
        Customer = new RestaurantCustomerResponseApiModel();
        // The first entry, "Credit", is what a new customer starts with.
        OpeningBalanceTypes = ["Credit", "Debit"];
        Genders = ["Male", "Female", "Others"];
        MaritialStatus = ["Single", "Married", "Divorced", "Widowed"];
        Customer = customer;
        ForUpdate = forUpdate;
    }

    #endregion
}
