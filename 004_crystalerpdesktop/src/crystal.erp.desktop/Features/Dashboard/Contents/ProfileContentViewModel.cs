/*
 * Loads the signed-in user from the API, using the id in UserSettings, and copies the fields into
 * an update request that the profile form edits. An uploaded image returns a server path, which is
 * stored in both ProfileImage and the request. Each change to ProfileImage rebuilds ImageSource
 * from App.BaseAddress. Saving first asks for confirmation and then sends a PUT. A successful save
 * closes the active window, so GetUserAsync must run first for the request to hold the user's id
 * and branch.
 */
using Crystal.Erp.Contracts;
using Crystal.Erp.Contracts.EndPoints;
using Crystal.Erp.Contracts.ApiModel.User;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Win32;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ERP= Crystal.ERP.Desktop.Helpers;

namespace crystal.erp.desktop.Features.Dashboard.Contents
{
    public partial class ProfileContentViewModel : ObservableBase
    {
        [ObservableProperty]
        private UserResponseApiModel user = new UserResponseApiModel();

        [ObservableProperty]
        private UserProfileUpdateRequestApiModel updateUser = new UserProfileUpdateRequestApiModel();

        [ObservableProperty]
        private string profileImage;

        [ObservableProperty]
        private ImageSource imageSource;      

        public async Task GetUserAsync()
        {
            // The stored UserId is parsed as a long to build the user info endpoint.
            var userResponse = await ApiHelper.ApiClient.GetAsync<UserResponseApiModel>(UserEndPoints.GetUserInfoEndPoint(long.Parse(UserSettings.UserId)));

            if (!userResponse.IsSuccess)
            {
                return;
            }

            User = userResponse.Result;

            // Setting ProfileImage here also updates ImageSource through OnProfileImageChanged.
            ProfileImage = User.Image;

            // A new request is built so that form edits change a copy and User keeps the loaded
            // values; BranchId comes from UserSettings, not from the response.
            UpdateUser = new UserProfileUpdateRequestApiModel
            {
                UserId = User.Id,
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
            // Only the "Yes" choice sends the PUT, and "No" does nothing; the window closes only
            // when the update succeeds.
            UserInterfaceHelpers.Alert("Are you sure to update profile? You will be logout from the system. ", "Press Yes to continue", "Yes", async () =>
            {
                {
                    var userReponse = await ApiHelper.ApiClient.PutAsync<NoContent>("/User/api/users", UpdateUser);

                    if (!userReponse.IsSuccess)
                    {
                        return;
                    }
                    WindowHelper.CloseActiveWindow();
                }

            }, "No", () => { }, true);

        }

        [RelayCommand]
        private async Task UploadImageAsync()
        {
            var openFileDialog = ERP.FileHelpers.GetOpenDialogForImage();

            // Open the file dialog
            bool? result = openFileDialog.ShowDialog();
            // A cancelled or closed dialog returns false or null, and the method then ends without
            // uploading.
            if (result != true)
                return;

            var fileName = Path.GetFileName(openFileDialog.FileName);
            // The using declaration keeps the file open until the method returns, so the stream is
            // still readable during the awaited upload.
            using var file = File.OpenRead(openFileDialog.FileName);
            var uploadResponse = await ApiHelper.ApiClient.PostMultipartAsync<string>(UserEndPoints.ImageUploadEndPoint, null, new Dictionary<string, Stream> { [fileName] = file });

            if (!uploadResponse.IsSuccess)
            {
                return;
            }

            // The returned path goes into both properties, so the next save sends the new image
            // and the preview updates.
            UpdateUser.Image = ProfileImage = uploadResponse.Result;
        }

        partial void OnProfileImageChanged(string value)
        {
            // An empty or null path clears the preview; otherwise the path is joined to
            // App.BaseAddress with a slash to build the image URI.
            ImageSource = string.IsNullOrEmpty(value) ? null : new BitmapImage(new Uri(App.BaseAddress + "/" + value));
        }
    }
}
