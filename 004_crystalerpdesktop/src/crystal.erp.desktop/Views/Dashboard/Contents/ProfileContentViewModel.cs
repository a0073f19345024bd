/*
 * Loads the signed-in user's profile, keeps an editable copy of it, uploads a new profile image
 * and sends profile updates. GetUserAsync must run before an update, because it fills UpdateUser
 * with the user's id and the branch from settings. An image upload writes the returned value into
 * both ProfileImage and UpdateUser. Failed requests show an error notification and leave the state
 * as it was.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Helpers;
using Crystal.ERP.Desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.User;
using Crystal.Erp.Contracts.EndPoints;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Notification.Wpf;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    public partial class ProfileContentViewModel : ObservableBase
    {
        [ObservableProperty]
        private UserResponseApiModel user = new();

        [ObservableProperty]
        private UserProfileUpdateRequestApiModel updateUser = new();

        [ObservableProperty]
        private string profileImage;

        [ObservableProperty]
        private ImageSource imageSource;

        public async Task GetUserAsync()
        {
            // long.Parse throws if the stored user id is not a whole number.
            var result = await ApiRequestHandler.MakeApiRequestAsync<UserResponseApiModel>(UserEndPoints.GetUserInfoEndPoint(long.Parse(UserSettings.UserId)));

            if (!result.Success)
            {
                App.Notification.Show("Error", result.Message, NotificationType.Error);
                return;
            }
            User = result.Result;
            ProfileImage = User.Image;

            // A separate request object lets edits go into UpdateUser without changing User until
            // the update is sent.
            UpdateUser = new UserProfileUpdateRequestApiModel
            {
                UserId = this.User.Id,
                Email = User.Email,  
                Name = User.Name,  
                Mobile = User.Mobile,  
                UserName = User.UserName,
                Image = ProfileImage,
                BranchId = long.Parse(UserSettings.BranchId)
            };
        }

        [RelayCommand]
        private async Task UpdateUserAsync()
        {
            // The PUT request runs only after the user answers Yes; No does nothing.
            UserInterfaceHelpers.Alert("Are you sure to update profile? You will be logout from the system. ", "Press Yes to continue", "Yes",
                async () =>
                {
                    var result = await ApiRequestHandler.MakeApiRequestAsync("/User/api/users", RequestMethod.PUT, uploadingContent: false, uploadingParams: UpdateUser);

                    if (!result.Success)
                    {
                        App.Notification.Show("Error", result.Message, NotificationType.Error);
                        return;
                    }

                    // On success the active window is closed, matching the logout warning.
                    WindowHelper.CloseActiveWindow();
                },
                 "No", () =>
                 {

                 });
        }

        [RelayCommand]
        private async Task UploadImageAsync()
        {
            var dialog = FileHelpers.GetOpenDialogForImage();

            if (dialog.ShowDialog() == true)
            {
                // The whole file is read into memory and sent as generic binary, with its file
                // name used for both name arguments.
                var file = new FileToUpload(Path.GetFileName(dialog.FileName), Path.GetFileName(dialog.FileName), File.ReadAllBytes(dialog.FileName), "application/octet-stream");

                var result = await ApiRequestHandler.MakeApiRequestAsync<string>("/User/api/users/image-upload", RequestMethod.POST, uploadingFiles: [file]);

                if (!result.Success)
                {
                    App.Notification.Show("Error", result.Message, NotificationType.Error);
                    return;
                }

                // Storing the returned value in UpdateUser means the next profile update sends the
                // new image.
                UpdateUser.Image = ProfileImage = result.Result;
            }
        }
    }
}
