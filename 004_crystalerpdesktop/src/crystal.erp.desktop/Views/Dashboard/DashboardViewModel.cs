/*
 * Drives the dashboard. The constructor builds the side menu, and each entry's action either
 * replaces CurrentViewModel with a fresh content view model or runs a dialog-based task: clearing
 * the local cache, showing the database size, or closing the window. GetBranchListAsync fills
 * Branches from the branch endpoint and selects the first branch, and every assignment of
 * SelectedBranch writes its id into UserSettings. GetLicenceInfo queries the licence endpoint and
 * shows a centred renewal dialog when thirty or fewer days remain.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Printer;
using crystal.erp.desktop.Properties;
using crystal.erp.desktop.Views.Dashboard.Contents;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using Humanizer;
using System;
using System.Collections.ObjectModel;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Threading.Tasks;
using System.Windows;
using static crystal.erp.desktop.Windows.AnnouncementPopup;

namespace crystal.erp.desktop.Views.Dashboard
{
    public partial class DashboardViewModel : ObservableBase
    {
        [ObservableProperty]
        private ObservableCollection<DashboardMenuViewModel> dashMenus;

        private BranchListResponseApiModel selectedBranch;

        public BranchListResponseApiModel SelectedBranch
        {
            get { return selectedBranch; }
            set
            {
                selectedBranch = value;
                OnPropertyChanged();
                // Every assignment, including the one from GetBranchListAsync, stores the branch
                // id as a string in UserSettings, so the assigned value must not be null.
                UserSettings.BranchId = SelectedBranch.BranchId.ToString();
            }
        }

        /// <summary>
        /// Replacing the Branches collection also raises PropertyChanged for SelectedBranch, so
        /// bindings re-read the selection.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(SelectedBranch))]
        public ObservableCollection<BranchListResponseApiModel> branches;

        [ObservableProperty]
        private object currentViewModel = new ModulesContentViewModel();
        public DashboardViewModel()
        {
            // Each menu action creates a new content view model, so returning to a page starts
            // from fresh state rather than reusing the previous instance.
            DashMenus = new ObservableCollection<DashboardMenuViewModel>
            {
                new DashboardMenuViewModel(() =>
                {
                    CurrentViewModel = new ModulesContentViewModel();
                })
                {
                    Name = "Modules"
                },
                 new DashboardMenuViewModel(() =>
                 {
                     CurrentViewModel = new ChangePasswordContentViewModel();
                 })
                 {
                     Name = "Change Password",
                 },
                 new DashboardMenuViewModel(() =>
                 {
                     CurrentViewModel = new ProfileContentViewModel();
                 })
                 {
                     Name = "Profile"
                 },
                 new DashboardMenuViewModel(() =>
                 {
                     CurrentViewModel = new BusinessShiftContentViewModel();
                 })
                 {
                     Name = "Business Shifts"
                 },
                 new DashboardMenuViewModel(() =>
                 {
                     CurrentViewModel = new LicenceContentViewModel();
                 })
                 {
                     Name = "Licence Information"
                 },
                 new DashboardMenuViewModel(() =>
                 {
                     // There are two nested confirmations. Declining the first does nothing. At
                     // the second, Yes deletes the whole database including printer settings, and
                     // No clears it while keeping printer settings.
                     UserInterfaceHelpers.Alert("Are you sure?", "You want to clear cache?", "Yes", () =>
                     {
                         UserInterfaceHelpers.Alert("Clear printer setting?", "Do you want to clear printer settings too?", "Yes", () =>
                         {
                             if (Helpers.Database.CrystalDatabase.Instance.DeleteDatabase())
                             {
                                 // GenerateTables runs only after DeleteDatabase reports success
                                 // and recreates the tables it removed.
                                 Helpers.Database.CrystalDatabase.Instance.GenerateTables();
                                 App.Notification.Show("Success", "Cache cleared", Notification.Wpf.NotificationType.Success);
                             }
                             else
                             {
                                 App.Notification.Show("Error", "Failed to clear cache", Notification.Wpf.NotificationType.Error);

                             }

                         }, "No", () =>
                         {
                             // This follows the same flow as the Yes branch, but printer settings
                             // are kept; GenerateTables again runs only on success.
                             if (Helpers.Database.CrystalDatabase.Instance.ClearCacheWithoutPrinterSettings())
                             {
                                 Helpers.Database.CrystalDatabase.Instance.GenerateTables();
                                 App.Notification.Show("Success", "Cache cleared", Notification.Wpf.NotificationType.Success);
                             }
                             else
                             {
                                 App.Notification.Show("Error", "Failed to clear cache", Notification.Wpf.NotificationType.Error);
                             }
                         }, true, AlertType.Information);

                     }, "No", null, true, AlertType.Information);
                 })
                 {
                     Name = "Clear Cache"
                 },
                 new DashboardMenuViewModel(() =>
                 {
                     // Humanizer's Megabytes divides by 1024 twice, so 3,145,728 bytes gives 3 MB,
                     // and rounding to two decimals turns 1,572,864 bytes into 1.5 MB.
                     var size = Math.Round(Helpers.Database.CrystalDatabase.Instance.GetDatabaseSize().Bytes().Megabytes, 2);
                     UserInterfaceHelpers.Alert($"{size} MB",$"Your local database size is {size} MB",
                         "OK", null, "Cancel", null, false, AlertType.Information);
                 })
                 {
                     Name = "Database Size"
                 },
                 new DashboardMenuViewModel(() =>
                 {
                     WindowHelper.CloseActiveWindow();
                 })
                 {
                     Name = "Logout"
                 }
            };
        }

        public async Task GetBranchListAsync()
        {
            // The request is skipped entirely when branch selection is hidden, which leaves
            // Branches null and SelectedBranch unset.
            if (!App.BranchSelectionVisible)
                return;

            try
            {
                var response = await ApiRequestHandler.MakeApiRequestForListAsync<BranchListResponseApiModel>(
                    apiEndpoint: "/api/branch", requestMethod: RequestMethod.GET);

                // A non-OK status shows the server message and keeps the previous list and
                // selection.
                if (response.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", response.Message, Notification.Wpf.NotificationType.Error);
                    return;
                }

                // An empty result makes First throw after Branches has already been replaced, so
                // the catch logs the error and SelectedBranch keeps its old value.
                Branches = new(response.Result);
                SelectedBranch = Branches.First();
            }
            catch (Exception ex)
            {
                // Failures are only logged, not shown to the user.
                App.LogError(ex);
            }
        }

        public async Task GetLicenceInfo()
        {
            var response = await ApiRequestHandler.MakeApiRequestAsync<LicenseResponseApiModel>(
                  apiEndpoint: "/api/licence", requestMethod: RequestMethod.GET);

            // Exceptions from the request reach the caller, while an unsuccessful response quietly
            // skips the popup.
            if (!response.Success) return;

            var daysToExpire = response.Result.DaysToExpire;
            var contactNumbers = response.Result.ContactsForRenewal.Distinct().ToArray();

            // The threshold is inclusive and also matches zero or negative values, so an expired
            // licence still shows the popup.
            if (daysToExpire <= 30)
            {

                var licencePopup = new LicenceRenewalPopup { ContactNumbers = contactNumbers, DaysToExpire = daysToExpire };
                // Centres the dialog on the primary screen: a 600-wide popup on a 1920-wide screen
                // gets Left = (1920 - 600) / 2 = 660.
                licencePopup.Left = (SystemParameters.PrimaryScreenWidth - licencePopup.Width) / 2;
                licencePopup.Top = (SystemParameters.PrimaryScreenHeight - licencePopup.Height) / 2;
                // ShowDialog blocks until the popup closes, so the awaiting caller resumes only
                // afterwards.
                licencePopup.ShowDialog();
            }

        }
    }
}
