/*
 * Lists the menu categories for ordering at one table, optionally limited to a single department
 * (restaurant section). Categories are fetched, sorted by name, and shown under a Complementary
 * entry that is always placed first. Tapping a category stores its id and a breadcrumb in
 * application settings, then pushes a MenuItemContentViewModel for the same table, which gets only
 * the table id. The view loads data only when its DataContext has already been set to this view
 * model from outside.
 */
using Crystal.Erp.Contracts.EndPoints;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuCategory;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;
using crystal.erp.desktop.Helpers;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using crystal.erp.desktop.Navigation;
using Notification.Wpf;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class MenuCategoryContentView : UserControl
    {
        public MenuCategoryContentView()
        {
            InitializeComponent();
            Loaded += MenuCategoryContentView_Loaded;
        }

        /// <summary>
        /// Does nothing unless DataContext is already a MenuCategoryContentViewModel.
        /// </summary>
        private async void MenuCategoryContentView_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is MenuCategoryContentViewModel mvm)
            {
                await mvm.GetMenuCategoriesAsync();
            }
        }
    }
    public partial class MenuCategoryContentViewModel : ObservableBase
    {
        [ObservableProperty]
        string title;
        readonly INavigationService _navigationService;
        /// <summary>
        /// Null means all categories; otherwise both the request and the title are limited to this
        /// section.
        /// </summary>
        readonly RestaurantSectionResponseApiModel? _department;
        readonly long _tableId;

        [ObservableProperty]
        ObservableCollection<MenuGroupResponseApiModel> menuCategories;
        public ICommand MenuCategoryTappedCommand { get; }
        public MenuCategoryContentViewModel(INavigationService navigationService, long tableId, RestaurantSectionResponseApiModel? department = null)
        {
            _tableId = tableId;
            _department = department;
            // With a department named "Bar" the title becomes "Bar > Categories"; a blank name
            // keeps "Categories".
            Title = "Categories";
            if (department != null)
                Title = !string.IsNullOrWhiteSpace(_department.Name) ? _department.Name + " > Categories" : "Categories";
            _navigationService = navigationService;
            RefreshCommand = new Command(async () =>
            {
                await GetMenuCategoriesAsync(refresh: true);
            });
            MenuCategoryTappedCommand =
                new Command<MenuGroupResponseApiModel>(category =>
                {
                    HandleMenuCategoryTapped(category);
                });
        }

        /// <summary>
        /// The category id goes to settings because the next view model is built with only the
        /// table id. The breadcrumb gets the department only when ShowDepartments is on and the
        /// name is not blank, e.g. "Bar &gt; Drinks"; otherwise it is just "Drinks".
        /// </summary>
        private void HandleMenuCategoryTapped(MenuGroupResponseApiModel category)
        {
            Properties.Settings.Default.CategoryId = category.CategoryId;
            if (Properties.Settings.Default.ShowDepartments && !string.IsNullOrWhiteSpace(_department?.Name))
            {
                Properties.Settings.Default.BreadCrumbNavigation = _department.Name + " > " + category.Name;
            }
            else
            {
                Properties.Settings.Default.BreadCrumbNavigation = category.Name;
            }
            _navigationService.Push(new MenuItemContentViewModel(_tableId));
        }

        public async Task GetMenuCategoriesAsync(bool refresh = false)
        {
            DataLoaded = false;
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                ApiRequestListResult<MenuGroupResponseApiModel> menu = null;
                // Without a department the unfiltered URL is used; with one, its
                // RestaurantSectionId filters the list.
                if (_department == null)
                    menu = await ApiRequestHandler.MakeApiRequestForListAsync<MenuGroupResponseApiModel>(RestaurantEndPoint.GetMenuGroupUrl(), RequestMethod.GET, refresh: refresh);
                else
                    menu = await ApiRequestHandler.MakeApiRequestForListAsync<MenuGroupResponseApiModel>(RestaurantEndPoint.GetMenuGroupUrl(restaurantSectionId: _department.RestaurantSectionId), RequestMethod.GET, refresh: refresh);
                // On failure the message is shown and the existing list is kept.
                if (!menu.Success)
                {
                    App.Notification.Show("Error", menu.Message, NotificationType.Error);
                    return;
                }
                // Sorting happens before the insert, so Complementary stays first whatever its
                // name; its CategoryId of -1 is what a tap stores in settings.
                MenuCategories = new ObservableCollection<MenuGroupResponseApiModel>(menu.Result.OrderBy(x => x.Name));
                MenuCategories.Insert(0, new MenuGroupResponseApiModel()
                {
                    CategoryId = -1,
                    Name = "Complementary"
                });
                DataLoaded = true;
            }
            catch (Exception e)
            {
                // Exceptions are logged only; DataLoaded stays false and IsBusy is reset in
                // finally.
                App.LogError(e);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
