/*
 * Shows a transfer between two restaurant tables. The constructor builds a TableTransferViewModel
 * from the source and destination tables and makes it the data context. It keeps each grid's
 * current selection copied into the view model's matching selected-item collection. Transfer data
 * loads asynchronously once the view has loaded.
 */
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Views;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Dashboard
{
    public partial class TableTransferView : BaseView
    {
        private readonly TableTransferViewModel _vm;

        public TableTransferView(RestaurantTableViewModel sourceTable, RestaurantTableViewModel destinationTable)
        {
            InitializeComponent();
            // The field lets both selection handlers and the Loaded handler reach the view model
            // without casting DataContext.
            DataContext = _vm = new TableTransferViewModel(sourceTable, destinationTable);
            Loaded += TableTransferView_Loaded;
            TheDestinationTableDataGrid.SelectionChanged += (s, e) =>
            {
                // Clearing first rebuilds the collection from the grid's full selection, so
                // deselected rows drop out: selecting two rows and then one leaves one item.
                _vm.SelectedDestinationTableOrderItems.Clear();
                foreach (var item in TheDestinationTableDataGrid.SelectedItems)
                {
                    // Only OrderItemViewModel rows are copied; any other selected object is
                    // skipped.
                    if (item is OrderItemViewModel orderItem)
                    {
                        _vm.SelectedDestinationTableOrderItems.Add(orderItem);
                    }
                }
            };
            TheSourceTableDataGrid.SelectionChanged += (s, e) =>
            {
                _vm.SelectedSourceTableOrderItems.Clear();
                foreach (var item in TheSourceTableDataGrid.SelectedItems)
                {
                    if (item is OrderItemViewModel orderItem)
                    {
                        _vm.SelectedSourceTableOrderItems.Add(orderItem);
                    }
                }
            };
        }

        /// <summary>
        /// Loading runs after the view is loaded, not in the constructor; the handler is async void
        /// because event handlers must return void.
        /// </summary>
        private async void TableTransferView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.LoadTableTransferDataAsync();
        }
    }
}
