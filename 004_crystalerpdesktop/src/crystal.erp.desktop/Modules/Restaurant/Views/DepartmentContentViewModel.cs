/*
 * Lists restaurant sections for one table. GetDepartmentsAsync fetches them from the section API,
 * sorts them by name and replaces the bound collection. Tapping a section pushes a menu-category
 * view model that carries the same table id and that section. The view calls the fetch on load,
 * and the refresh command repeats it with refresh set. IsBusy stops fetches from overlapping, and
 * DataLoaded marks a finished fetch.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;
using Microsoft.IdentityModel.Tokens;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Department;
using Humanizer;
using crystal.erp.desktop.Navigation;
using crystal.erp.desktop.Properties;
using crystal.erp.desktop.Helpers;

namespace crystal.erp.desktop.Modules.Restaurant.Views;

using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

public partial class DepartmentContentViewModel : ObservableBase
{
    private readonly long _tableId;
    private readonly INavigationService _navigationService;
    [ObservableProperty]
    private bool _isCheckoutPending;
    public DepartmentContentViewModel(INavigationService navigationService, long tableId, bool isCheckoutPending = false)
    {
        _tableId = tableId;
        _navigationService = navigationService;
        // Clears the stored breadcrumb text each time this view model is built.
        Settings.Default.BreadCrumbNavigation = string.Empty;
        // Refresh passes true, so the request skips local data; a load started from the view
        // passes the default false.
        RefreshCommand = new Command(async () => await GetDepartmentsAsync(true));
        DepartmentTappedCommand = new Command<RestaurantSectionResponseApiModel>(HandleDepartmentTap);
        IsCheckoutPending = isCheckoutPending;
    }

    public ICommand DepartmentTappedCommand { get; }

    private void HandleDepartmentTap(RestaurantSectionResponseApiModel department)
    {
        _navigationService.Push(new MenuCategoryContentViewModel(_navigationService, _tableId, department));
    }
    [ObservableProperty]
    public ObservableCollection<RestaurantSectionResponseApiModel> departments;

    public async Task GetDepartmentsAsync(bool refresh = false)
    {
        // This is reset before the busy check, so a call made while another fetch runs returns
        // with DataLoaded still false.
        DataLoaded = false;
        if (IsBusy)
        {
            return;
        }

        try
        {
            IsBusy = true;
            var response = await ApiRequestHandler.MakeApiRequestForListAsync<RestaurantSectionResponseApiModel>(uri: $"/Restaurant/api/section", requestMethod: RequestMethod.GET, contentValue: null, parsedQueryParams: null, endDateQueryParameterName: "", other: null, setLoading: true, showSuccessToast: true, setLoadingValuesToDefault: true, skipLocalData: refresh, cancellationToken: default, isNested: null);
            if (response.Success)
            {
                // A failed response keeps the previous collection; a successful one replaces it
                // whole, so the view rebinds to a new list sorted by name.
                Departments = new ObservableCollection<RestaurantSectionResponseApiModel>(response.Result.OrderBy(x => x.Name));
            }
            DataLoaded = true;
        }
        catch (Exception ex)
        {
            // Exceptions are logged, not rethrown; DataLoaded then stays false, and the finally
            // block still clears IsBusy.
            App.LogError(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }
}
