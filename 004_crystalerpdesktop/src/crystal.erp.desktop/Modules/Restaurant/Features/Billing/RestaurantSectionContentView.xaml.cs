/*
 * Code-behind that loads the restaurant sections when the view appears, provided its DataContext
 * is a RestaurantSectionContentViewModel. Any other DataContext skips the load.
 */
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing;

/// <summary>
/// Interaction logic for RestaurantSectionContentView.xaml
/// </summary>
public partial class RestaurantSectionContentView : UserControl
{
    public RestaurantSectionContentView()
    {
        InitializeComponent();
        Loaded += RestaurantSectionContentView_Loaded;
    }

    private async void RestaurantSectionContentView_Loaded(object sender, RoutedEventArgs e)
    {
        if ((DataContext as RestaurantSectionContentViewModel) is RestaurantSectionContentViewModel viewmodel)
        {
            await viewmodel.GetRestaurantSectionsAsync();
        }
    }
}
