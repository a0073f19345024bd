/*
 * Code-behind for a menu item control whose DataContext must be a MenuItemContentViewModel. It
 * loads menu items when the control is loaded and disposes that view model when the control
 * unloads. Any other DataContext is ignored.
 */
namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    /// <summary>
    /// Interaction logic for MenuItemContentView.xaml
    /// </summary>
    public partial class MenuItemContentView : UserControl
    {
        public MenuItemContentView()
        {
            InitializeComponent();
            Loaded += MenuItemContentView_Loaded;

            Unloaded += (s, e) =>
            {
                if (DataContext is MenuItemContentViewModel vm)
                {
                    vm.Dispose();
                }
            };
        }

        private async void MenuItemContentView_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is MenuItemContentViewModel vm)
            {
                await vm.GetMenuItemsAsync();
            }
        }
    }
}
