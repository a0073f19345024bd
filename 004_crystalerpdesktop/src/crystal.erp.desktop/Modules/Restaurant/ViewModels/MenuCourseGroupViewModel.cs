/*
 * Named group of order items that is expanded by default and starts with an empty item collection.
 */
using System.Collections.ObjectModel;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels;

public class MenuCourseGroupViewModel : ObservableBase
{
    public bool IsExpanded { get; set; } = true;
    public string Name { get; set; }
    public ObservableCollection<OrderItemViewModel> OrderItems { get; set; } = new();
}
