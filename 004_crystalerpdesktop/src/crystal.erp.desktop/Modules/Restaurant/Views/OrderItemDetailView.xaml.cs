/*
 * A window that shows the order items for one menu item on a table and order. It builds its view
 * model from the three ids, loads the items once the window has loaded, and disposes the view
 * model when the window closes.
 */
using crystal.erp.desktop.Modules.Restaurant.Features.Billing.OrderItemDetail;
using crystal.erp.desktop.Views;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    /// <summary>
    /// Interaction logic for OrderItemDetailView.xaml
    /// </summary>
    public partial class OrderItemDetailView : BaseView
    {
        private readonly OrderItemDetailViewModel _vm;

        public OrderItemDetailView(long menuItemId, long tableId, long orderId)
        {
            InitializeComponent();
            // The same view model instance is used for data binding, the load call and disposal.
            DataContext = _vm = new OrderItemDetailViewModel(menuItemId, tableId, orderId);
            this.Loaded += OrderItemDetailView_Loaded;
            this.Closing += (s, e) =>
            {
                // The view model is disposed on Closing, so it is not used after the window
                // closes.
                _vm.Dispose();
            };
        }

        private async void OrderItemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading waits for the Loaded event, so it starts only after the window and its
            // bindings exist.
            await _vm.GetOrderItemsByMenuItemIdAsync();
        }
    }
}
