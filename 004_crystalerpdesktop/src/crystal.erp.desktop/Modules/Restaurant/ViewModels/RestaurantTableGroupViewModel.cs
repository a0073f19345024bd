/*
 * Named group with an Id that holds a collection of table view models, which starts empty.
 */
using System.Collections.ObjectModel;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels;

public class RestaurantTableGroupViewModel : ObservableBase
{
    public long Id { get; set; }
    public string Name { get; set; }
    public ObservableCollection<RestaurantTableViewModel> Tables { get; set; } = new();
}
