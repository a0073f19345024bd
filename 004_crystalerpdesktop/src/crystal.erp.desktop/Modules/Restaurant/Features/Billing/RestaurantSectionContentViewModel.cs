/*
 * Loads the restaurant sections from the API, sorts them by name and shows them, then opens the
 * menu groups of a tapped section for the same table. A busy flag stops a second load from
 * starting while one is still running.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Navigation;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;
using System.Collections.ObjectModel;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing
{
    public partial class RestaurantSectionContentViewModel : ObservableBase
    {
        /// <summary>
        /// Passed unchanged to each menu-group view model this screen opens.
        /// </summary>
        private readonly long _tableId;
        private readonly INavigationService _navigationService;

        [ObservableProperty]
        private ObservableCollection<RestaurantSectionResponseApiModel> _restaurantSections;

        [ObservableProperty]
        private bool _isCheckoutPending;

        public RestaurantSectionContentViewModel(INavigationService navigationService, long tableId, bool isCheckoutPending = false)
        {
            _tableId = tableId;
            _navigationService = navigationService;

            // Clears the breadcrumb setting each time this screen is constructed.
            Properties.Settings.Default.BreadCrumbNavigation = string.Empty;

            RefreshCommand = new Command(async () => await GetRestaurantSectionsAsync(refresh: true));
            RestaurantSectionTappedCommand = new Command<RestaurantSectionResponseApiModel>(HandleDepartmentTap);

            IsCheckoutPending = isCheckoutPending;
        }

        public System.Windows.Input.ICommand RestaurantSectionTappedCommand { get; }

        private void HandleDepartmentTap(RestaurantSectionResponseApiModel restaurantSection)
        {
            // Pushes the menu-group screen with the same navigation service, table and tapped
            // section.
            _navigationService.Push(new MenuGroupContentViewModel(_navigationService, _tableId, restaurantSection));
        }

        public async Task GetRestaurantSectionsAsync(bool refresh = false)
        {
            // Reset before the busy check, so an overlapping call leaves it false until the
            // running load finishes.
            DataLoaded = false;
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                var result = await ApiHelper.ApiClient.GetAsync<List<RestaurantSectionResponseApiModel>>("/Restaurant/api/section");

                // On failure the existing list stays, yet DataLoaded still becomes true.
                if (result.IsSuccess)
                {
                    RestaurantSections = new ObservableCollection<RestaurantSectionResponseApiModel>(result.Result.OrderBy(x => x.Name));
                }

                DataLoaded = true;

            }
            catch (Exception ex)
            {
                // An exception skips DataLoaded, so it stays false.
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
