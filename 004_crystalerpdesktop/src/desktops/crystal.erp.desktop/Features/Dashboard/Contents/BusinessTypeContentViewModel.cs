using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.Views;
using crystal.erp.desktop.Modules.Restaurant.Features.Dashboard;
using crystal.erp.desktop.Notifications;
using crystal.erp.desktop.Services.DatabaseSeedService;
using crystal.erp.desktop.Services.LocalAuthDatabaseService;
using crystal.erp.desktop.Services.NavigationService;
using crystal.erp.desktop.Services.RemoteAuthApiService;
using crystal.erp.desktop.Services.SandboxService;
using crystal.erp.desktop.Services.SharedZzzService;
using crystal.erp.desktop.UseCases;
using System;
using System.Collections.ObjectModel;
using System.Security.Cryptography;

namespace crystal.erp.desktop.Features.Dashboard.Contents;
public partial class BusinessTypeContentViewModel : ObservableBase
{



    [ObservableProperty]
    ObservableCollection<DashboardMenuViewModel> _businessTypes;


    public BusinessTypeContentViewModel()
    {
        BusinessTypes = new ObservableCollection<DashboardMenuViewModel>()
        {
            new DashboardMenuViewModel(new Action(() => {

                WindowHelper.OpenWindow<RestaurantDashboardView>("Restaurant | Dashboard", true);

            }))
            {
                Name = "Restaurant",
                Image = "/Assets/Images/restaurant.png"
            },

            new DashboardMenuViewModel(new Action(() =>
            {
            }))
            {
                Name = "Inventory",
                Image = "/Assets/Images/inventory.png"
            },


            new DashboardMenuViewModel(new Action(() =>
            {
                WindowHelper.OpenWindow<Modules.Casino.Views.Dashboard.DashboardView>("Casino | Dashboard", true);

            }))
            {
                Name = "Casino",
                Image = "/Assets/Images/casino.png"
            },
        };


    }

}
