/*
 * Code-behind for the split-and-remarks dialog. It builds a SplitAddRemarksViewModel from the
 * constructor arguments, sets it as the data context, and focuses the SplitQtyBox once the view
 * has loaded.
 */
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Views;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    /// <summary>
    /// Interaction logic for SplitAddRemarksView.xaml
    /// </summary>
    public partial class SplitAddRemarksView : BaseView
    {
        private readonly SplitAddRemarksViewModel _vm;
        public SplitAddRemarksView(bool pendingSplit, OrderItemViewModel orderItemToSplit, long tableId, long orderId = 0)
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
               SplitQtyBox.Focus();
            };
            // orderId defaults to 0, and the view model uses it only for the server request, not
            // for the pending path.
            this.DataContext = _vm = new SplitAddRemarksViewModel(pendingSplit, orderItemToSplit, tableId, orderId);
        }
    }
}
