/*
 * Loads licence details from "/api/licence" when it is created and exposes them, with a list of
 * renewal phone numbers without duplicates, for binding. The three commands hand the website, the
 * support email (as a mailto: link) and a chosen phone number (as a tel: link) to the shell. The
 * shell then opens each one with whatever program Windows has set for it.
 */
using Crystal.Erp.Contracts.ApiModel;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.User;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using System.Linq;

namespace crystal.erp.desktop.Features.Dashboard.Contents
{
    public partial class LicenceContentViewModel : ObservableBase
    {

        [ObservableProperty]
        private LicenseResponseApiModel licenceInformation;

        [ObservableProperty]
        private List<string> contactNumbers;

        public LicenceContentViewModel()
        {
            // The task is not awaited, so the constructor returns at once and the properties fill
            // in when the response arrives.
            GetLicenceInformation();
        }

        public async Task GetLicenceInformation()
        {
            var userResponse = await ApiHelper.ApiClient.GetAsync<LicenseResponseApiModel>("/api/licence");

            // When the request fails, both properties keep their previous values, which are null
            // on a new instance.
            if (!userResponse.IsSuccess)
            {
                return;
            }

            LicenceInformation = userResponse.Result;
            // Distinct removes repeated numbers, so the same number listed twice appears only
            // once.
            ContactNumbers = userResponse.Result.ContactsForRenewal.Distinct().ToList();
        }

        [RelayCommand]
        public void WebsiteClicked()
        {
            var url = LicenceInformation.Website;
            // With UseShellExecute, Windows opens the URL in the default browser instead of
            // starting it as a program.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        [RelayCommand]
        public void EmailClicked()
        {
            var email = LicenceInformation.SupportEmail;
            // The mailto: prefix makes the shell open the default mail client with this address
            // filled in.
            var email_params = "mailto:"+ email;

            Process.Start(new ProcessStartInfo
            {
                FileName = email_params,
                UseShellExecute = true
            });
        }

        [RelayCommand]
        public void ContactClicked(string number)
        {
            // The tel: prefix hands the number to whichever app Windows has set for tel: links.
            var email_params = "tel:" + number;

            Process.Start(new ProcessStartInfo
            {
                FileName = email_params,
                UseShellExecute = true
            });
        }
    }
}
