/*
 * Code-behind for the dashboard window, which binds to its own DashboardViewModel. Once the window
 * is loaded it asks the view model for the branch list and then the licence info. Closing the
 * window logs the user out, either straight away or after a confirmation prompt. Dispose is
 * forwarded to the view model.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Views.Dashboard.Contents;
using System.ComponentModel;

namespace crystal.erp.desktop.Views.Dashboard
{
    public partial class DashboardView : BaseView
    {
        private readonly DashboardViewModel _vm;
        public DashboardView()
        {
            InitializeComponent();
            DataContext = _vm = new DashboardViewModel();

            Closing += DashboardView_Closing;
            Loaded += DashboardView_Loaded;
        }

        /// <summary>
        /// This is async void because it is an event handler, and the licence call starts only
        /// after the branch list call has completed.
        /// </summary>
        private async void DashboardView_Loaded(object sender, RoutedEventArgs e)
        {
            await _vm.GetBranchListAsync();
            await _vm.GetLicenceInfo();
        }

        private void DashboardView_Closing(object? sender, CancelEventArgs e)
        {
            var vm = (sender as DashboardView)?.DataContext as DashboardViewModel;
            Activate();
            // When the profile content is the current view, the window disposes and logs out at
            // once, without asking the user.
            if (vm?.CurrentViewModel is ProfileContentViewModel)
            {
                Dispose();
                SessionHelpers.LogoutUserToDirectLoginPage(false);
                return;
            }
            // The alert callbacks decide the outcome: Yes disposes and logs out, and No sets
            // e.Cancel on this closing event.
            UserInterfaceHelpers.Alert("Are you sure you want to logout?", "Press Yes to continue", "Yes", () =>
            {
                Dispose();
                SessionHelpers.LogoutUserToDirectLoginPage(false);
            }, "No", () =>
            {
                e.Cancel = true;
            }, owner: true, AlertType.Information);
        }
        public override void Dispose()
        {
            _vm.Dispose();
        }
    }
}
