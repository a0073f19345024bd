/*
 * Code-behind for the dashboard window. It creates its view model and loads branch and licence
 * data once the window is shown. Closing the window logs the user out at once when the profile
 * content is showing; otherwise the user must confirm the logout.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Features.Dashboard.Contents;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Views;
using System.ComponentModel;
using System.Windows;

namespace crystal.erp.desktop.Features.Dashboard
{
    /// <summary>
    /// Interaction logic for DashboardView.xaml
    /// </summary>
    public partial class DashboardView : BaseView
    {
        readonly DashboardViewModel _vm;
        public DashboardView()
        {
            InitializeComponent();
            DataContext = _vm = new DashboardViewModel();
            Closing += DashboardView_Closing;
            Loaded += DashboardView_Loaded;
        }

        /// <summary>
        /// The branch list is fetched first and the licence info after it, one call after the
        /// other.
        /// </summary>
        private async void DashboardView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.GetBranchListAsync();
            await _vm.GetLicenceInfo();
        }


        private void DashboardView_Closing(object sender, CancelEventArgs e)
        {
            // The view model is read through the sender's DataContext; a null result skips the
            // profile check and goes to the confirmation prompt.
            var vm = (sender as DashboardView)?.DataContext as DashboardViewModel;
            Activate();
            if (vm?.CurrentViewModel is ProfileContentViewModel)
            {
                Dispose();
                SessionHelpers.LogoutUserToDirectLoginPage(isLogout: false);
                return;
            }
            UserInterfaceHelpers.Alert("Are you sure you want to logout?", "Press Yes to continue", "Yes", () =>
            {
                Dispose();
                SessionHelpers.LogoutUserToDirectLoginPage(isLogout: false);
            }, "No", () =>
            {
                // Answering No sets e.Cancel, so the window stays open and the session continues.
                e.Cancel = true;
            }, true, AlertType.Information);
        }


        /// <summary>
        /// Disposes only the view model.
        /// </summary>
        public override void Dispose()
        {
            _vm.Dispose();
        }
    }
}
