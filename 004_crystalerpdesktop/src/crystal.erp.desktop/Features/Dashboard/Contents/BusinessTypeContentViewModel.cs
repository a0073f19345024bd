/*
 * Builds the fixed set of business-type tiles for the dashboard. Each tile pairs a name and an
 * image path with an action that runs when the tile is chosen. The Restaurant and Casino actions
 * open their own dashboard windows through WindowHelper. The Inventory action is empty.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.Views;
using crystal.erp.desktop.Modules.Restaurant.Features.Dashboard;
using System;
using System.Collections.ObjectModel;
using System.Security.Cryptography;

namespace crystal.erp.desktop.Features.Dashboard.Contents;
public partial class BusinessTypeContentViewModel : ObservableBase
{



    /// <summary>
    /// The toolkit generates a public BusinessTypes property from this field, and assigning through
    /// that property raises change notification.
    /// </summary>
    [ObservableProperty]
    ObservableCollection<DashboardMenuViewModel> _businessTypes;


    public BusinessTypeContentViewModel()
    {
        // The list is filled once, in the constructor, and the tiles appear in the order listed.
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
                // Its action has an empty body, so choosing this tile opens nothing.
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
