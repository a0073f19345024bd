/*
 * Drives the dashboard with a fixed menu and two calls that load branch and licence data from the
 * API. Each menu item either swaps the content shown through CurrentViewModel or runs an action in
 * place. A click builds a fresh content view model every time, so no content state survives
 * between visits. Choosing a branch, including the automatic first pick after loading, writes its
 * id into UserSettings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Features.Dashboard.Contents;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using CommunityToolkit.Mvvm.ComponentModel;
using Humanizer;
using Notification.Wpf;

namespace crystal.erp.desktop.Features.Dashboard
{
    public partial class DashboardViewModel : ObservableBase
    {
        [ObservableProperty]
        private ObservableCollection<DashboardMenuViewModel> dashMenus;

        /// <summary>
        /// Backing field for the hand-written SelectedBranch property, whose setter also persists
        /// the branch id.
        /// </summary>
        private BranchResponseApiModel selectedBranch;
        /// <summary>
        /// Replacing the collection also raises a change for SelectedBranch, so bindings re-read
        /// the selection along with the new list.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor("SelectedBranch")]
        private ObservableCollection<BranchResponseApiModel> branches;
        public BranchResponseApiModel SelectedBranch
        {
            get => selectedBranch;
            // Notifies bindings first, then saves the chosen branch id as a string to UserSettings
            // on every assignment.
            set
            {
                selectedBranch = value;
                OnPropertyChanged();
                UserSettings.BranchId = SelectedBranch.BranchId.ToString();
            }
        }

        /// <summary>
        /// Starts on the business-area content, which matches the first menu item, before any menu
        /// item is clicked.
        /// </summary>
        [ObservableProperty]
        private object currentViewModel = new BusinessTypeContentViewModel();

        public DashboardViewModel()
        {
            DashMenus = new ObservableCollection<DashboardMenuViewModel>
            {
                new DashboardMenuViewModel(() => CurrentViewModel = new BusinessTypeContentViewModel()) { Name = "Business Area" },
                new DashboardMenuViewModel(() => CurrentViewModel = new ChangePasswordContentViewModel()) { Name = "Change Password" },
                new DashboardMenuViewModel(() => CurrentViewModel = new ProfileContentViewModel()) { Name = "Profile" },
                new DashboardMenuViewModel(() => CurrentViewModel = new BusinessShiftContentViewModel()) { Name = "Business Shifts" },
                new DashboardMenuViewModel(() => CurrentViewModel = new LicenceContentViewModel()) { Name = "Licence Information" },
                new DashboardMenuViewModel(() =>
                {
                    // There are two nested confirmations, and declining the first does nothing. On
                    // the second, Yes deletes the whole local database and No clears everything
                    // except printer settings. Both paths then call GenerateTables to rebuild the
                    // tables.
                    UserInterfaceHelpers.Alert("Are you sure?", "You want to clear cache?", "Yes", () =>
                    {
                        UserInterfaceHelpers.Alert("Clear printer setting?", "Do you want to clear printer settings too?", "Yes", () =>
                        {
                            // If deletion reports failure, tables are not regenerated and only an
                            // error notification is shown.
                            if (CrystalDatabase.Instance.DeleteDatabase())
                            {
                                CrystalDatabase.Instance.GenerateTables();
                                App.Notification.Show("Success", "Cache cleared", NotificationType.Success, "", null, null, null, null, null, null, null, NotificationTextTrimType.NoTrim, 2, true, null, null, true);
                                return;
                            }
                            App.Notification.Show("Error", "Failed to clear cache", NotificationType.Error, "", null, null, null, null, null, null, null, NotificationTextTrimType.NoTrim, 2, true, null, null, true);
                        }, "No", () =>
                        {
                            CrystalDatabase.Instance.ClearCacheExceptPrinterSettings();
                            CrystalDatabase.Instance.GenerateTables();
                            App.Notification.Show("Success", "Cache cleared", NotificationType.Success, "", null, null, null, null, null, null, null, NotificationTextTrimType.NoTrim, 2, true, null, null, true);
                        }, true, AlertType.Information);
                    }, "No", null, true, AlertType.Information);
                }) { Name = "Clear Cache" },
                new DashboardMenuViewModel(() =>
                {
                    // Humanizer reads the size as bytes, converts it with 1024-based units and
                    // rounds to two places, so 5,767,168 bytes gives 5.5 MB.
                    var databaseSize = Math.Round(CrystalDatabase.Instance.GetDatabaseSize().Bytes().Megabytes, 2);
                    UserInterfaceHelpers.Alert($"{databaseSize} MB", $"Your local database size is {databaseSize} MB", "OK", null, "Cancel", null, false, AlertType.Information);
                }) { Name = "Database Size" },
                new DashboardMenuViewModel(() => WindowHelper.CloseActiveWindow()) { Name = "Logout" },
            };
        }

        public async Task GetBranchListAsync()
        {
            // Skips the request when branch selection is hidden, which leaves Branches unset.
            if (!App.BranchSelectionVisible)
                return;

            try
            {
                var branchResponse = await ApiHelper.ApiClient.GetAsync<List<BranchResponseApiModel>>("/api/branch");
                // On an unsuccessful response the existing list and selection are kept.
                if (!branchResponse.IsSuccess) 
                    return;

                Branches = new ObservableCollection<BranchResponseApiModel>(branchResponse.Result);
                // This goes through the SelectedBranch setter, so the first branch is also saved
                // to UserSettings. An empty result makes First throw, and the catch below logs it.
                SelectedBranch = Branches.First();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }

        public async Task GetLicenceInfo()
        {
            // There is no try/catch here, so request exceptions reach the caller.
            var licenceInfoResponse = await ApiHelper.ApiClient.GetAsync<LicenseResponseApiModel>($"/api/licence");
            if (!licenceInfoResponse.IsSuccess)
                return;

            var daysToExpire = licenceInfoResponse.Result.DaysToExpire;
            // Distinct drops repeated contacts so each number is listed once in the popup.
            var contacts = licenceInfoResponse.Result.ContactsForRenewal.Distinct().ToArray();
            // The popup appears at 30 days or fewer, zero and negative values included; at 31 days
            // nothing is shown.
            if (daysToExpire <= 30)
            {
                LicenceRenewalPopup renewalPopup = new LicenceRenewalPopup
                {
                    ContactNumbers = contacts,
                    DaysToExpire = daysToExpire
                };
                // Centres the dialog on the primary screen, so a 400-wide popup on a 1920-wide
                // screen gets Left 760.
                renewalPopup.Left = (SystemParameters.PrimaryScreenWidth - renewalPopup.Width) / 2;
                renewalPopup.Top = (SystemParameters.PrimaryScreenHeight - renewalPopup.Height) / 2;
                // ShowDialog blocks until the popup closes, so this task completes only after the
                // user dismisses it.
                renewalPopup.ShowDialog();
            }
        }
    }
}
