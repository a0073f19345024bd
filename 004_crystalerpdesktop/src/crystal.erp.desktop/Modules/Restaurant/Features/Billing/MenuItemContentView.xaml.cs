/*
 * Code-behind that loads the menu items when the view appears and disposes the view model when the
 * view unloads. Disposing detaches the view model from the table's shared search dispatcher.
 */
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing;

/// <summary>
/// Interaction logic for MenuItemContentView.xaml
/// </summary>
public partial class MenuItemContentView : UserControl
{
    public MenuItemContentView()
    {
        InitializeComponent();
        Loaded += MenuItemContentView_Loaded;
        // Without this unsubscribe, the shared dispatcher would keep the view model reachable and
        // keep passing searches to it.
        Unloaded += (s, e) =>
        {
            if ((DataContext as MenuItemContentViewModel) is MenuItemContentViewModel viewmodel)
            {
                viewmodel.Dispose();
            }
        };
    }

    private async void MenuItemContentView_Loaded(object sender, RoutedEventArgs e)
    {
        if ((DataContext as MenuItemContentViewModel) is MenuItemContentViewModel category)
        {
            await category.GetMenuItemsAsync();
        }
    }
}
