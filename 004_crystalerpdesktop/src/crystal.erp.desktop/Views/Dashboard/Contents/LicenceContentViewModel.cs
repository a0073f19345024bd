/*
 * Fetches licence details from "/api/licence" in the background when constructed and exposes them
 * for binding, with renewal contacts made duplicate-free. Three commands hand the website, the
 * support email and a chosen phone number to the operating system's default handlers. A failed
 * request shows an error notification and leaves the properties unset.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.Enums;
using Crystal.Erp.Contracts.Helpers;
using Notification.Wpf;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    public partial class LicenceContentViewModel : ObservableBase
    {
        [ObservableProperty]
        private LicenseResponseApiModel licenceInformation;

        [ObservableProperty]
        private List<string> contactNumbers;

        public LicenceContentViewModel()
        {
            // The constructor does not wait for this task, so bindings see null until the request
            // completes.
            _ = Task.Run(async () =>
            {
                await GetLicenceInformation();
            });
        }

        public async Task GetLicenceInformation()
        {
            var result = await ApiRequestHandler.MakeApiRequestAsync<LicenseResponseApiModel>("/api/licence");

            if (!result.Success)
            {
                App.Notification.Show("Error", result.Message, NotificationType.Error);
                return;
            }

            LicenceInformation = result.Result;
            // Distinct drops repeated renewal numbers, so ["1","1","2"] becomes ["1","2"].
            ContactNumbers = result.Result.ContactsForRenewal.Distinct().ToList();
        }

        [RelayCommand]
        public void WebsiteClicked()
        {
            var url = LicenceInformation.Website;

            // UseShellExecute lets the shell open the value with its registered handler, such as a
            // browser for a website.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        [RelayCommand]
        public void EmailClicked()
        {
            var url = $"mailto:{LicenceInformation.SupportEmail}";

            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        [RelayCommand]
        public void ContactClicked(string number)
        {
            // The tel: scheme passes the bound number to whichever dialer is registered.
            var url = $"tel:{number}";

            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }
    }
}
