/*
 * Code-behind for the invoice list screen. It creates the view model, sets it as the data context,
 * and starts loading invoices and branches once the view has loaded.
 */
using crystal.erp.desktop.Views;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Views.Report.Invoice
{
    /// <summary>
    /// Interaction logic for InvoiceListView.xaml
    /// </summary>
    public partial class InvoiceListView : BaseView
    {
        InvoiceListViewModel _vm;
        public InvoiceListView()
        {
            InitializeComponent();
            this.DataContext = _vm = new InvoiceListViewModel();
            this.Loaded += InvoiceListView_Loaded;
        }

        private async void InvoiceListView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.InitializeAsync();
        }
    }
}
