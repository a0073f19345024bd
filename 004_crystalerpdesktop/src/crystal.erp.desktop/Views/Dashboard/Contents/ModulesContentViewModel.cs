/*
 * Builds the fixed list of module tiles shown on the dashboard. Each tile pairs a name and an
 * image path with an action that runs when the tile is chosen.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.Views;
using crystal.erp.desktop.Modules.Restaurant.Views;
using Notification.Wpf;
using System.Collections.ObjectModel;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    public partial class ModulesContentViewModel : ObservableBase
    {
        [ObservableProperty]
        private ObservableCollection<DashboardMenuViewModel> modules;
        public ModulesContentViewModel()
        {
            // The order of entries here is the display order: Restaurant, Inventory, then Casino.
            Modules = new ObservableCollection<DashboardMenuViewModel>()
            {
               new DashboardMenuViewModel(() => WindowHelper.OpenWindow<RestaurantDashboardView>("Restaurant | Dashboard"))
               {
                   Name = "Restaurant",
                   Image = "/Assets/Images/restaurant.png"
               },
                 new DashboardMenuViewModel(() =>
                 {
                    
                 })
                {
                    Name = "Inventory",
                    Image = "/Assets/Images/inventory.png"
                },
                new DashboardMenuViewModel(() => WindowHelper.OpenWindow<DashboardView>("Casino | Dashboard"))
                {
                    Name = "Casino",
                    Image = "/Assets/Images/casino.png"
                },
            };
        }
    }
}
