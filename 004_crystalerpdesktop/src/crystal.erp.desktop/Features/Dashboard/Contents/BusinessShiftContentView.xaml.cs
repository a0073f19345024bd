/*
 * Runs the business-shift check through the view model once the control loads, and does nothing
 * when the DataContext is another type or null.
 */
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Features.Dashboard.Contents
{
    /// <summary>
    /// Interaction logic for BusinessShiftContentView.xaml
    /// </summary>
    public partial class BusinessShiftContentView : UserControl
    {
        public BusinessShiftContentView()
        {
            InitializeComponent();
            Loaded += BusinessShiftContentView_Loaded;
        }

        /// <summary>
        /// This is async void because it is an event handler. WPF can raise Loaded again when the
        /// control re-enters the visual tree, which repeats the check.
        /// </summary>
        private async void BusinessShiftContentView_Loaded(object sender, RoutedEventArgs e)
        {
            if(DataContext is BusinessShiftContentViewModel viewModel)
            {
                await viewModel.CheckBusinessShiftAsync();
            }
        }
    }
}
