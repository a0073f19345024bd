/*
 * Drives a form window that creates a restaurant customer or edits an existing one, chosen by the
 * forUpdate flag given to the constructor. The constructor fills the fixed option lists and, when
 * editing, preselects them from the customer's stored strings. InitializeData must then be called
 * to load branches, countries with their states, and customer groups from the API at the same
 * time, each picking a default or the customer's current value. The save command validates the
 * form, copies the selections into the shared Customer object and sends it with PUT or POST. A
 * successful create also notifies the CustomerStore, and the window closes only after a successful
 * save.
 */
#pragma warning disable CS8604
using System.Collections.ObjectModel;
using System.Net;
using Unity;
using System.Threading.Tasks;
using System.Linq;
using Crystal.Erp.Contracts.ApiModel.Address.Country;
using Crystal.Erp.Contracts.ApiModel.Common;
using System;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Windows;
using crystal.erp.desktop.Controls;
using Crystal.Erp.Contracts.ApiModel.Address.State;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrder;
using Crystal.Erp.Contracts.ApiModel.Crm.CustomerCategory;
using crystal.erp.desktop.Exceptions;
using System.Windows;
using CommunityToolkit.Mvvm.Messaging;
using crystal.erp.desktop.Modules.Restaurant.Messages;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using System.Collections.Generic;
using Notification.Wpf;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Customer
{
    public partial class UpdateOrCreateCustomerViewModel :ObservableBase
    {
          /// <summary>
          /// Resolved from the Unity container under the registration name "CustomerCreated" and
          /// used only after a successful create, so listeners on that store learn a customer was
          /// added.
          /// </summary>
          private readonly CustomerStore _customerManangmentStore;
        [ObservableProperty]
        private ObservableCollection<BranchListResponseApiModel> branches;

        [ObservableProperty]
        private BranchListResponseApiModel selectedBranch;
        [ObservableProperty]
        private RestaurantCustomerResponseApiModel _customer;

        [ObservableProperty]
        private ObservableCollection<CountryResponseApiModel> countries;

        [ObservableProperty]
        private CountryResponseApiModel selectedCountry;

        [ObservableProperty]
        private ObservableCollection<StateResponseApiModel> states;

        [ObservableProperty]
        private StateResponseApiModel selectedState;

        [ObservableProperty]
        private ObservableCollection<string> openingBalanceTypes;

        [ObservableProperty]
        private string selectedOpeningBalanceType;

        [ObservableProperty]
        public List<string> genders;

        [ObservableProperty]
        private string selectedGender;

        [ObservableProperty]
        public List<string> maritialStatus;

        [ObservableProperty]
        private string selectedMaritialStatus;

        [ObservableProperty]
        private List<CrmCustomerCategoryResponseApiModel> customerGroup;

        [ObservableProperty]
        private CrmCustomerCategoryResponseApiModel selectedCustomerGroup;


        /// <summary>
        /// The generated ForUpdate setter also raises a change for BtnText, so the button caption
        /// follows the mode, e.g. true gives "Update Customer".
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(BtnText))]
        private bool _forUpdate = false;
        public string BtnText
        {
            get
            {
                if(!ForUpdate)
                {
                    return "Create Customer";
                }else {
                     return "Update Customer";
 
                }
            }
        }
        public UpdateOrCreateCustomerViewModel(RestaurantCustomerResponseApiModel customer, bool forUpdate = false, long tableId = -1)
        {
            // This placeholder is overwritten a few lines below by the customer argument, so
            // Customer ends up as the passed object and edits made in the form change that same
            // instance.
            Customer = new RestaurantCustomerResponseApiModel { };
            OpeningBalanceTypes = new() { "Advance", "Due" };
            Genders = new() { "Male", "Female", "Others" };
            MaritialStatus = new() { "Single", "Married", "Divorced", "Widowed" };
            Customer = customer;
            _customerManangmentStore = App.Container.Resolve<CustomerStore>("CustomerCreated");

            // Uses the parameter rather than ForUpdate, because ForUpdate is only assigned at the
            // end of the constructor.
            if (forUpdate)
            {
                // Stored strings are matched ignoring case, so "male" selects "Male"; a value not
                // in the list leaves the selection null.
                SelectedGender = Genders.FirstOrDefault(gender => gender.Equals(Customer.Gender, StringComparison.CurrentCultureIgnoreCase));
                SelectedMaritialStatus = MaritialStatus.FirstOrDefault(status => status.Equals(Customer.MaritalStatus, StringComparison.CurrentCultureIgnoreCase));
                SelectedOpeningBalanceType = OpeningBalanceTypes.FirstOrDefault(type => type.Equals(Customer.OpeningBalanceType, StringComparison.CurrentCultureIgnoreCase));
            }
            else
            {
                // A new customer defaults to "Advance", the first opening balance type; gender and
                // marital status stay unselected.
                SelectedOpeningBalanceType = OpeningBalanceTypes.FirstOrDefault();
            }
            ForUpdate = forUpdate;
        }

        /// <summary>
        /// The three loads run in parallel and IsBusy stays true until all finish; any exception
        /// escaping them is swallowed here and the finally block always clears the busy flag.
        /// </summary>
        public async Task InitializeData()
        {
            IsBusy = true;
            var task = Task.WhenAll(
               GetBranches(),
               GetCountriesAndStates(),
               GetCustomerGroup());
            try
            {
                await task;
            }
            catch (Exception)
            {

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
                var result = await ApiRequestHandler.MakeApiRequestForListAsync<BranchListResponseApiModel>("/api/branch", RequestMethod.GET);
                if (result.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", result.Message, NotificationType.Error);
                    return;
                }
                // Replaces the collection instead of adding to it, so the bound list raises one
                // property change; an empty result leaves SelectedBranch null, which Validation
                // later rejects.
                Branches = new(result.Result);

                if (ForUpdate)
                {
                    SelectedBranch = Branches.FirstOrDefault(branch => branch.BranchId == Customer.BranchId);
                }
                else
                {
                    SelectedBranch = Branches.FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }



        /// <summary>
        /// Unlike the other loaders, exceptions here are dropped without logging, so a failed load
        /// only shows up as an empty customer group list.
        /// </summary>
        private async Task GetCustomerGroup()
        {
            try
            {
                var result = await ApiRequestHandler.MakeApiRequestForListAsync<CrmCustomerCategoryResponseApiModel>("/Crm/api/customer-group", RequestMethod.GET);
                if (result.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", result.Message, NotificationType.Error);
                    return;
                }

                CustomerGroup = result.Result;
                if (ForUpdate)
                {
                    // Matches the category's CustomerGroupId against the customer's
                    // CustomerCategoryId; if none matches, the selection stays null and saving is
                    // blocked by Validation.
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
                var result = await ApiRequestHandler.MakeApiRequestForListAsync<CountryResponseApiModel>("/api/country", RequestMethod.GET);

                if (result.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", result.Message, NotificationType.Error);
                    return;
                }

                Countries = new(result.Result);
                if (ForUpdate)
                {
                    SelectedCountry = Countries.FirstOrDefault(country => country.Id == Customer.CountryId);
                }
                else
                {
                    // A new customer defaults to the country named "nepal", compared ignoring
                    // case; if no country has that name, SelectedCountry is null and no states are
                    // loaded.
                    SelectedCountry = Countries.FirstOrDefault(country => country.Name.Equals("nepal", StringComparison.CurrentCultureIgnoreCase));
                }


                // States depend on the chosen country, so they are fetched only after the country
                // list and selection are settled.
                if (SelectedCountry is not null)
                {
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


                // Validation runs before FillCustomerObject, which relies on SelectedBranch and
                // SelectedCustomerGroup being non-null.
                if (!Validation())
                {
                    return;
                }
                FillCustomerObject();
                // IsBusy is set only after validation passes, and the finally block clears it on
                // every path, including a thrown API call.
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
                App.LogError(ex);
                App.Notification.Show("Error", "Failed to save the customer.", NotificationType.Error);
            }
            finally
            {
                IsBusy = false;
            }

        }



        /// <summary>
        /// Copies the form selections onto Customer just before sending it; country and state are
        /// optional, so a missing selection writes null rather than throwing.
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

        private async Task UpdateCustomer()
        {
            // Sends the whole Customer object with PUT; on failure the message is shown and the
            // window stays open so the user can retry.
            var result = await ApiRequestHandler.MakeApiRequestAsync("/Restaurant/api/customer", RequestMethod.PUT, body: Customer);
            if (!result.Success)
            {
                App.Notification.Show("Error", result.Message, NotificationType.Error);
                return;
            }

            App.Notification.Show("Sucess", "Customer Details Update Successfully.", NotificationType.Success);
            // An update does not notify the customer store; only a create does.
            WindowHelper.CloseActiveWindow();
        }
        private async Task CreateCustomer()
        {
            // Posts the Customer object to the same endpoint as the update, using POST, with
            // RestaurantCustomerCreateRequestApiModel as the request type argument.
            var result = await ApiRequestHandler.MakeApiRequestAsync<RestaurantCustomerCreateRequestApiModel>("/Restaurant/api/customer", RequestMethod.POST, body: Customer);
            if (!result.Success)
            {
                App.Notification.Show("Error", result.Message, NotificationType.Error);
                return;
            }
            else
            {
                App.Notification.Show("Sucess", "Customer Created Sucessfully", NotificationType.Success);
                 // Raised only after the API reports success, so subscribers of the store never
                 // see a failed create.
                 _customerManangmentStore.NotifyAdded();
            }


            WindowHelper.CloseActiveWindow();
        }


        /// <summary>
        /// The request is built from SelectedCountry.Id, so it loads the states of the currently
        /// selected country.
        /// </summary>
        public async Task GetStateInfo(long countryId)
        {
            var result = await ApiRequestHandler.MakeApiRequestForListAsync<StateResponseApiModel>(SharedApiEndpoints.GetStateOfCountry(SelectedCountry.Id), RequestMethod.GET);
            // Success is checked through result.Success here, while the list loaders above compare
            // Status with OK.
            if (!result.Success)
            {
                App.Notification.Show("Error", result.Message, NotificationType.Error);
                return;
            }
            States = new(result.Result);
            if (ForUpdate)
            {
                // When editing, the customer's stored StateId is reselected; for a new customer
                // the first state in the returned list becomes the default.
                SelectedState = States.FirstOrDefault(state => state.Id == Customer.StateId);
            }
            else
            {
                SelectedState = States.FirstOrDefault();
            }


        }


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with one alert, so the user
        /// sees one problem at a time; the name must be non-empty, but a name of only spaces
        /// passes.
        /// </summary>
        public bool Validation()
        {

            if (string.IsNullOrEmpty(Customer.Name))
            {
                UserInterfaceHelpers.Alert("Validation Error", "Customer Name Required");
                return false;
            }

            // Email is optional, and its format is checked only when some text has been entered.
            if (!string.IsNullOrEmpty(Customer.Email))
            {
                if (!ValidatorHelper.IsValidEmail(Customer.Email))
                {
                    UserInterfaceHelpers.Alert("Validation Error", "Invalid Customer Email");
                    return false;
                }
            }
            if (string.IsNullOrEmpty(Customer.PrimaryMobile))
            {
                UserInterfaceHelpers.Alert("Validation Error", "Customer Primary Mobile requried");
                return false;
            }
            // Branch and customer group are required because FillCustomerObject reads their ids
            // without a null check.
            if (SelectedBranch is null)
            {
                UserInterfaceHelpers.Alert("Validation Error", "Branch is a Required Field");
                return false;
            }

            if (SelectedCustomerGroup is null)
            {
                UserInterfaceHelpers.Alert("Validation Error", "Customer Group is Required");
                return false;
            }


            return true;
        }
    }
}
