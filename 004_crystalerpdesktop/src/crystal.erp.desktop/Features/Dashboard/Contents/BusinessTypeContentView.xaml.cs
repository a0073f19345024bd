/*
 * Loads a dashboard content view's XAML and binds it to a newly created
 * BusinessTypeContentViewModel.
 */
using crystal.erp.desktop.Helpers;
using System.Windows.Controls;

namespace crystal.erp.desktop.Features.Dashboard.Contents
{
    /// <summary>
    /// Interaction logic for BusinessTypeContentView.xaml
    /// </summary>
    public partial class BusinessTypeContentView : UserControl
    {
        private readonly BusinessTypeContentViewModel _vm;

        public BusinessTypeContentView()
        {
            InitializeComponent();
            // One view model instance goes into both the field and DataContext, so XAML bindings
            // and code-behind share the same state.
            DataContext = _vm = new BusinessTypeContentViewModel();
        }
    }
}
