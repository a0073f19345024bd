/*
 * Loads the menu groups for an optional restaurant section and turns a tap on a group into
 * navigation to that group's menu items. The tap handler writes the chosen group and a breadcrumb
 * into application settings before pushing MenuItemContentViewModel, which reads both values when
 * it is constructed. A synthetic "Complementary" entry is placed at the top of the list so
 * complementary items can be picked like any other group.
 */
using System.Collections.ObjectModel;
using crystal.erp.desktop.Navigation;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuGroup;
using Crystal.Erp.Contracts.EndPoints;
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Properties;
using System.Windows.Input;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing;

public partial class MenuGroupContentViewModel : ObservableBase
{
    private readonly INavigationService _navigationService;
    private readonly long _tableId;
    private readonly RestaurantSectionResponseApiModel _restaurantSection;

    [ObservableProperty] string _title;
    [ObservableProperty] ObservableCollection<MenuGroupResponseApiModel> _menuGroups;
    public ICommand MenuGroupTappedCommand { get; }

    /// <summary>
    /// restaurantSection is optional; without it the title stays "Menu Groups" and the request is
    /// made with a null section id.
    /// </summary>
    public MenuGroupContentViewModel(INavigationService navigationService, long tableId, RestaurantSectionResponseApiModel restaurantSection = null)
    {
        _tableId = tableId;
        _restaurantSection = restaurantSection;
        Title = "Menu Groups";
        if (restaurantSection != null)
        {
            // A section with a blank name also falls back to the plain title, for example "Bar >
            // Menu Groups" versus "Menu Groups".
            Title = !string.IsNullOrWhiteSpace(_restaurantSection.Name)
                ? $"{_restaurantSection.Name} > Menu Groups"
                : "Menu Groups";
        }
        _navigationService = navigationService;
        // Refresh passes true, but GetMenuGroupsAsync does not read the flag, so a refresh is the
        // same request as the first load.
        RefreshCommand = new (
            async () =>
            {
                await GetMenuGroupsAsync(true);
            });
        MenuGroupTappedCommand = new Command<MenuGroupResponseApiModel>(group =>
        {
            HandleMenuGroupTapped(group);
        });
    }

    /// <summary>
    /// The settings must be written before the push, because MenuItemContentViewModel copies
    /// CategoryId and BreadCrumbNavigation while it is being constructed.
    /// </summary>
    private void HandleMenuGroupTapped(MenuGroupResponseApiModel category)
    {
        Settings.Default.CategoryId = category.MenuGroupId;
        // The section name is added to the breadcrumb only when departments are shown and a named
        // section exists, giving "Bar > Starters" instead of "Starters".
        if (Settings.Default.ShowDepartments
            && !string.IsNullOrWhiteSpace(_restaurantSection?.Name))
        {
            Settings.Default.BreadCrumbNavigation = $"{_restaurantSection.Name} > {category.Name}";
        }
        else
        {
            Settings.Default.BreadCrumbNavigation = category.Name;
        }
        _navigationService.Push(new MenuItemContentViewModel(_tableId));
    }

    /// <summary>
    /// IsBusy guards against overlapping loads, so a call made while one is running returns without
    /// fetching anything.
    /// </summary>
    public async Task GetMenuGroupsAsync(bool refresh = false)
    {
        DataLoaded = false;
        if (IsBusy) return;

        try
        {
            IsBusy = true;
            // With no section, the section id is passed as null to the menu group URL builder.
            var response = await ApiHelper.ApiClient.GetAsync<List<MenuGroupResponseApiModel>>(RestaurantEndPoint.GetMenuGroupUrl(sectionId: _restaurantSection?.BusinessSectionId));
            // An unsuccessful response returns early, keeping the previous MenuGroups and leaving
            // DataLoaded false.
            if (!response.IsSuccess) return;
            MenuGroups = new ObservableCollection<MenuGroupResponseApiModel>(response.Result.OrderBy(x => x.Name));

            // The entry is inserted after sorting so it stays first. Its id of -1 becomes
            // Settings.Default.CategoryId, and the item view treats any id of 0 or less as a
            // request for complementary items.
            MenuGroups.Insert(0, new MenuGroupResponseApiModel { MenuGroupId = -1, Name = "Complementary" });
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
}
