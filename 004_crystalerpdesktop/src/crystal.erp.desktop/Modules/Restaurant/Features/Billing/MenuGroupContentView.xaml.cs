/*
 * Code-behind that loads the menu groups when the view appears, by calling the view model taken
 * from its DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing;

/// <summary>
/// Interaction logic for MenuGroupContentView.xaml
/// </summary>
public partial class MenuGroupContentView : UserControl
{
    public MenuGroupContentView()
    {
        InitializeComponent();
        Loaded += MenuGroupContentView_Loaded;
    }

    /// <summary>
    /// Only a DataContext of type MenuGroupContentViewModel starts the load; any other DataContext,
    /// including null, leaves the view empty.
    /// </summary>
    private async void MenuGroupContentView_Loaded(object sender, RoutedEventArgs e)
    {
        if ((DataContext as MenuGroupContentViewModel) is MenuGroupContentViewModel viewmodel)
        {
            await viewmodel.GetMenuGroupsAsync();
        }
    }
}
