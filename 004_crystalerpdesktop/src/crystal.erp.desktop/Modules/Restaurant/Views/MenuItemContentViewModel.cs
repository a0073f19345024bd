/*
 * Backs a table's menu item listing. It resolves that table's MenuItemStore, loads menu items from
 * the restaurant endpoint, and filters them by the configured category, by the complimentary flag,
 * or by a search query that the store raises. A tap sends the item to the store with quantity one,
 * and a bulk tap asks for a numeric quantity first. Loading and searching share IsBusy and
 * DataLoaded, so a call made while another is running returns at once. After a query is set, each
 * refresh goes through the search path.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Properties;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Unity;
using Unity.Lifetime;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    /// <summary>
    /// Provides the viewmodel implementation for the menu item listing page.
    /// </summary>
    public partial class MenuItemContentViewModel : ObservableBase
    {

        /// <summary>
        /// The store is keyed to the table. It receives item taps and raises the Searched event
        /// that this view model handles.
        /// </summary>
        private readonly MenuItemStore _menuItemStore;

        /// <summary>
        /// Read once in the constructor. A value of zero or less lists complimentary items instead
        /// of one category.
        /// </summary>
        private readonly long _categoryId;

        /// <summary>
        /// Holds the last search text. Once it is non-empty, GetMenuItemsAsync hands every load to
        /// SearchMenuItemsAsync, and nothing in this class clears it.
        /// </summary>
        private string query = null!;

        /// <summary>
        /// Defines an observable collection of <see cref="MenuItemResponseApiModel"/> for the menus in the listing.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<MenuItemResponseApiModel>? menuItems;

        public ICommand MenuItemTappedCommand { get; }

        public ICommand MenuItemBulkTappedCommand { get; }


        /// <summary>
        /// Defines the title of the MenuItemContentViewModel.
        /// </summary>
        [ObservableProperty]
        public string title = Settings.Default.BreadCrumbNavigation;

        public MenuItemContentViewModel(long tableId)
        {
            MenuItemTappedCommand = new Command<MenuItemResponseApiModel>(HandleMenuItemTap);

            MenuItemBulkTappedCommand = new Command<MenuItemResponseApiModel>(HandleMenuItemBulkTap);

            RefreshCommand = new Command(async () =>
            {
                await GetMenuItemsAsync(refresh: true);
            });

            _categoryId = Settings.Default.CategoryId;

            // Resolves a named registration, so a tableId of 5 resolves "Table5".
            _menuItemStore = App.Container.Resolve<MenuItemStore>($"Table{tableId}");

            // Unsubscribed in Dispose, so after disposal the store no longer calls back into this
            // instance.
            _menuItemStore.Searched += _menuItemStore_Searched;
        }


        private void HandleMenuItemBulkTap(MenuItemResponseApiModel menuItem)
        {
            try
            {

                var confirm = UserInterfaceHelpers.Prompt(title: "Add Bulk Qty",
                    message: $"Please add valid quantity",
                    placeholder: null, okText: "Add", cancelText: null,
                    PromptType.Numeric);

                if (confirm.IsCanceled)
                    return;

                // int.Parse throws on text that is not an integer or is too large. That exception
                // lands in the catch below and shows the generic error notification.
                if (int.Parse(confirm.Value) <= 0)
                {
                    App.Notification.Show("Invalid bulk qty", "Qty must be greater than zero and less than 100",
                        Notification.Wpf.NotificationType.Error);
                    return;
                }

                _menuItemStore.NotifyTap(menuItem, int.Parse(confirm.Value));

            }
            catch
            {
                App.Notification.Show("Something went wrong", "Please contact your sys administrator",
                    Notification.Wpf.NotificationType.Error);
            }
        }

        private void HandleMenuItemTap(MenuItemResponseApiModel menuItem)
        {
            _menuItemStore.NotifyTap(menuItem, 1);
        }

        private void _menuItemStore_Searched(string query)
        {
            // Saved before the search runs, because SearchMenuItemsAsync and later refreshes read
            // the field rather than a parameter.
            this.query = query;

            Title = $"Search results for \"{query}\" ";

            // The search runs through RunOnMainThread, so the Title and MenuItems updates happen
            // in that context.
            UserInterfaceHelpers.RunOnMainThread(async () => await SearchMenuItemsAsync());
        }

        private async Task SearchMenuItemsAsync(bool refresh = false)
        {
            // Cleared before the busy check, so a call rejected as busy still leaves DataLoaded
            // false.
            DataLoaded = false;

            if (IsBusy) return;

            try
            {

                IsBusy = true;

                // Returning inside the try still runs the finally block, which resets IsBusy.
                if (string.IsNullOrWhiteSpace(query))
                    return;

                // Requests items with category 0 and -1 and filters them on the client. A search
                // therefore covers the whole branch, not just the current category.
                var menuResult = await ApiRequestHandler.MakeApiRequestForListAsync<MenuItemResponseApiModel>(
                    url: RestaurantEndPoint.GetMenuItems(long.Parse(UserSettings.BranchId), 0, -1),
                    RequestMethod.GET,
                    authenticationToken: null, queryString: null!,
                    alertMessage: "", logMessage: null, popErrorAlert: true, specifyErrorMessage: true,
                    specifyCustomErrorMessages: true, refresh: refresh);

                // An empty result leaves the previous MenuItems in place and DataLoaded false.
                if (menuResult.Result.Any())
                {
                    // The match is a case-insensitive substring check, so the query "Tea" matches
                    // "Iced tea".
                    var filteredResults = new ObservableCollection<MenuItemResponseApiModel>(menuResult.Result
                        .Where(x => x.Name.ToLowerInvariant().Contains(query.ToLowerInvariant())).OrderBy(x => x.Name));

                    MenuItems = filteredResults;

                    DataLoaded = true;
                }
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

        public async Task GetMenuItemsAsync(bool refresh = false)
        {
            DataLoaded = false;

            if (IsBusy) return;

            try
            {

                IsBusy = true;

                var completeCategoryId = -1;

                var menuItemsUrl = RestaurantEndPoint.GetMenuItems(long.Parse(UserSettings.BranchId), _categoryId, completeCategoryId);


                ApiRequestListResult<MenuItemResponseApiModel> menuResult = null!;

                if (!string.IsNullOrWhiteSpace(query))
                {
                    // IsBusy is cleared first because SearchMenuItemsAsync would otherwise see it
                    // set and return without searching.
                    IsBusy = false;
                    await SearchMenuItemsAsync(refresh);
                    return;
                }
                else
                {
                    menuResult = await ApiRequestHandler.MakeApiRequestForListAsync<MenuItemResponseApiModel>(
                        url: menuItemsUrl,
                        RequestMethod.GET,
                        authenticationToken: null, queryString: null!,
                        alertMessage: "", logMessage: null, popErrorAlert: true, specifyErrorMessage: true,
                        specifyCustomErrorMessages: true, refresh: refresh);

                    // With _categoryId 0, only items flagged IsComplementary are kept. With 7,
                    // only items whose MenuCategoryId is 7 are kept.
                    if (_categoryId <= 0)
                    {
                        MenuItems = new ObservableCollection<MenuItemResponseApiModel>(menuResult.Result.Where(x => x.IsComplementary).OrderBy(x => x.Name));
                    }
                    else
                    {
                        MenuItems = new ObservableCollection<MenuItemResponseApiModel>(menuResult.Result
                                .Where(x => x.MenuCategoryId == _categoryId).OrderBy(x => x.Name));
                    }
                }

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


        public override void Dispose()
        {
            // Must pair with the subscription in the constructor. Otherwise the store keeps
            // invoking the handler after disposal.
            _menuItemStore.Searched -= _menuItemStore_Searched;
        }
    }
}
