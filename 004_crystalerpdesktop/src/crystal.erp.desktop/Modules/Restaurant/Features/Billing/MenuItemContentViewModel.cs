/*
 * Shows the menu items for the category chosen in the menu group view, or name-matched results
 * when a search arrives. Each view model resolves the event dispatcher registered for its table.
 * Taps are sent to that dispatcher with a quantity, and the dispatcher's Searched event swaps the
 * list for search results. The category and initial title are read from application settings, so
 * they must be set before construction.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Properties;
using Crystal.Erp.Contracts;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Notification.Wpf;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing;

public partial class MenuItemContentViewModel : ObservableBase
{
    private readonly MenuItemEventDispatcher _menuItemStore;
    private readonly long _categoryId;
    private string query;

    /// <summary>
    /// Captured once at construction from the breadcrumb that HandleMenuGroupTapped wrote.
    /// </summary>
    [ObservableProperty] public string title = Settings.Default.BreadCrumbNavigation;
    [ObservableProperty] ObservableCollection<MenuItemResponseApiModel> _menuItems;
    public ICommand MenuItemTappedCommand { get; }
    public ICommand MenuItemBulkTappedCommand { get; }
    public MenuItemContentViewModel(long tableId)
    {
        MenuItemTappedCommand = new Command<MenuItemResponseApiModel>(HandleMenuItemTap);
        MenuItemBulkTappedCommand = new Command<MenuItemResponseApiModel>(HandleMenuItemBulkTap);
        RefreshCommand = new (
            async () =>
            {
                await GetMenuItemsAsync(true);
            });
        _categoryId = Settings.Default.CategoryId;
        // Resolved by the name "Table{id}", so views opened for the same table share one
        // dispatcher, for example "Table7".
        _menuItemStore = App.Container.Resolve<MenuItemEventDispatcher>($"Table{tableId}");
        _menuItemStore.Searched += _menuItemStore_Searched;
    }

    private void HandleMenuItemBulkTap(MenuItemResponseApiModel menuItem)
    {
        try
        {
            // Non-numeric input makes int.Parse throw, which is caught below and shown as the
            // generic error notification.
            var result = UserInterfaceHelpers.Prompt(
                     title: $"Add Bulk Qty",
                     message: "Please add valid quantity",
                     value: null,
                     okText: "Add",
                     cancelText: null,
                     type: PromptType.Numeric);
            if (result.IsCanceled) return;

            var quantity = int.Parse(result.Value);
            // Zero and negative values are rejected with an error notification. Any positive value
            // is passed on as the tap quantity.
            if (quantity <= 0)
            {
                App.Notification.Show("Invalid bulk qty", $"Qty must be greater than zero and less than 100", NotificationType.Error);
                return;
            }
            _menuItemStore.NotifyTap(menuItem, int.Parse(result.Value));
        }
        catch
        {
            App.Notification.Show("Something went wrong", "Please contact your sys administrator", NotificationType.Error);
        }
    }

    /// <summary>
    /// A single tap always adds a quantity of 1.
    /// </summary>
    private void HandleMenuItemTap(MenuItemResponseApiModel menuItem)
    {
        _menuItemStore.NotifyTap(menuItem, 1);
    }

    /// <summary>
    /// The query is stored so that later calls to GetMenuItemsAsync, including refresh, run the
    /// search instead of loading the category.
    /// </summary>
    private void _menuItemStore_Searched(string query)
    {
        this.query = query;
        Title = $"Search results for \"{query}\" ";
        UserInterfaceHelpers.RunOnMainThread(async () => await SearchMenuItemsAsync());
    }

    /// <summary>
    /// Fetches every item with category 0 and filters on the client by a case-insensitive name
    /// match. For example, query "tea" matches "Iced Tea". A blank query returns before any
    /// request, leaving DataLoaded false.
    /// </summary>
    private async Task SearchMenuItemsAsync(bool refresh = false)
    {
        DataLoaded = false;
        if (IsBusy) return;
        try
        {
            IsBusy = true;
            if (string.IsNullOrWhiteSpace(query)) return;

            var response = await ApiHelper.ApiClient.GetAsync<List<MenuItemResponseApiModel>>
                    (RestaurantEndPoint.GetMenuItems(branchId: long.Parse(UserSettings.BranchId), categoryId: 0));

            // An empty result keeps the previous MenuItems and leaves DataLoaded false.
            if (response.Result.Any())
            {
                var menuItems = new ObservableCollection<MenuItemResponseApiModel>(
                    response.Result.Where(x => x.Name.ToLowerInvariant().Contains(query.ToLowerInvariant())).OrderBy(x => x.Name));

                MenuItems = menuItems;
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
            var url = RestaurantEndPoint.GetMenuItems(branchId: long.Parse(UserSettings.BranchId), categoryId: _categoryId);
            // IsBusy is cleared first because SearchMenuItemsAsync has its own busy guard and
            // would otherwise return at once.
            if (!string.IsNullOrWhiteSpace(query))
            {
                IsBusy = false;
                await SearchMenuItemsAsync(refresh);
                return;
            }
            else
            {
                var response = await ApiHelper.ApiClient.GetAsync<List<MenuItemResponseApiModel>>(url);
                // A category of 0 or less, such as the -1 "Complementary" group, shows only
                // complementary items from the response. Otherwise items are kept only when their
                // MenuCategoryId matches.
                if (_categoryId <= 0)
                {
                    MenuItems = new ObservableCollection<MenuItemResponseApiModel>(response.Result.Where(x => x.IsComplementary).OrderBy(x => x.Name));
                }
                else
                {
                    MenuItems = new ObservableCollection<MenuItemResponseApiModel>(response.Result.Where(x => x.MenuCategoryId == _categoryId).OrderBy(x => x.Name));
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

    /// <summary>
    /// Called from the view's Unloaded handler to detach from the shared dispatcher.
    /// </summary>
    public override void Dispose()
    {
        _menuItemStore.Searched -= _menuItemStore_Searched;
    }
}
