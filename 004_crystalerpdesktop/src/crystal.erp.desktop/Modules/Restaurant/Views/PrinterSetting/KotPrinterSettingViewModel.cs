/*
 * Builds the list of section printer settings for the current branch. It refreshes the stored
 * section printer rows, reads them from the local database, keeps only the rows whose branch
 * matches the user's branch setting, and wraps each row in a view model. A busy flag blocks
 * overlapping loads, and exceptions are logged.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.Helpers;
using System.Diagnostics.CodeAnalysis;

namespace crystal.erp.desktop.Modules.Restaurant.Views.PrinterSetting;

public partial class KotPrinterSettingViewModel : ObservableBase
{
    [ObservableProperty]
    private ObservableCollection<ViewModels.RestaurantSectionPrinterSettingViewModel> devicePrinters = [];

    public async Task GetKotPrinterSettingsAsync()
    {
        if (IsBusy) return;

        try
        {
            IsBusy = true;
         
            await RestaurantSectionHelper.GetRestaurantSectionPrinterSettingsAsync(false);

            var restaurantSectionPrinters = crystal.erp.desktop.Helpers.Database.CrystalDatabase.Instance.GetData<RestaurantSectionPrinterDbModel>();

            // With no stored rows, the method returns before DataLoaded is set, and DevicePrinters
            // keeps its previous contents.
            if (restaurantSectionPrinters.Count == 0) return;

            // The branch id is parsed from user settings. If that text is not a number, the parse
            // throws and the exception is logged in the catch below.
            restaurantSectionPrinters = [.. restaurantSectionPrinters.Where(a => a.BranchId == long.Parse(crystal.erp.desktop.Helpers.UserSettings.BranchId))];

            // Each stored row becomes one item built from its id, section id and area id, with the
            // section name shown as the department name.
            DevicePrinters = new ObservableCollection<ViewModels.RestaurantSectionPrinterSettingViewModel>(restaurantSectionPrinters.Select(x => new ViewModels.RestaurantSectionPrinterSettingViewModel(x.Id, x.RestaurantSectionId, x.AreaId)
            {
                DepartmentName = x.SectionName,
                AreaName = x.AreaName
            }));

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
