/*
 * Backs a change-password form: the bound fields hold the three passwords and per-field error
 * flags and texts, and ChangePasswordCommand runs ChangePasswordAsync with the view object as its
 * parameter. The method checks fields in order and stops at the first failure, then posts a change
 * request for the current user while IsBusy and ButtonText show progress. The parameter must
 * expose OldPasswordBox, NewPasswordBox and ConfirmNewPasswordBox, which get focus on errors and
 * are cleared on success.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.User;
using Crystal.Erp.Contracts.EndPoints;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace crystal.erp.desktop.Features.Dashboard.Contents
{
    public partial class ChangePasswordContentViewModel : ObservableBase
    {
        [ObservableProperty]
        private string oldPassword;
        [ObservableProperty] string newPassword;
        [ObservableProperty] string confirmNewPassword;
        [ObservableProperty] bool hasErrorOnOldPassword = false;
        [ObservableProperty] bool hasErrorOnNewPassword = false;
        [ObservableProperty] bool hasErrorOnConfirmNewPassword = false;
        [ObservableProperty] string oldPasswordErrorText;
        [ObservableProperty] string newPasswordErrorText;
        [ObservableProperty] string confirmNewPasswordErrorText;
        [ObservableProperty] string buttonText = "Change Password";
        public ICommand ChangePasswordCommand { get; }

        public ChangePasswordContentViewModel()
        {
            // The parameter is dynamic, so its members are looked up at run time, and a parameter
            // without the expected boxes throws on first use.
            ChangePasswordCommand = new Command<dynamic>(async (passwordBox) => await ChangePasswordAsync(passwordBox));
        }
        private async Task ChangePasswordAsync(dynamic passwordBox)
        {
            // Flags from a previous attempt are reset so only the field failing now is marked;
            // error texts keep their old values.
            HasErrorOnOldPassword = false;
            HasErrorOnNewPassword = false;
            HasErrorOnConfirmNewPassword = false;
            if (string.IsNullOrEmpty(OldPassword))
            {
                HasErrorOnOldPassword = true;
                OldPasswordErrorText = "Old password is required";
                // Hack to give focus on password box
                passwordBox.OldPasswordBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(NewPassword))
            {
                HasErrorOnNewPassword = true;
                NewPasswordErrorText = "New password is required";
                // Hack to give focus on password box
                passwordBox.NewPasswordBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(ConfirmNewPassword))
            {
                HasErrorOnConfirmNewPassword = true;
                ConfirmNewPasswordErrorText = "Confirm password is required";
                // Hack to give focus on password box
                passwordBox.ConfirmNewPasswordBox.Focus();
                return;
            }
            // Equals on strings compares ordinally and case-sensitively; unlike the empty checks,
            // a mismatch moves no focus.
            if (!NewPassword.Equals(ConfirmNewPassword))
            {
                HasErrorOnConfirmNewPassword = true;
                ConfirmNewPasswordErrorText = "New password and confirm new password didn't match";
                return;
            }
            // This check comes after validation, so running the command again during a request
            // still validates but sends nothing.
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsBusy = true;
                ButtonText = "Changing Password...";
                // UserId must parse as a number; a parse failure is caught below and shown as a
                // failed change.
                long userId = long.Parse(UserSettings.UserId);
                UserPasswordChangeRequestApiModel request = new()
                {
                    OldPassword = OldPassword,
                    Password = NewPassword,
                    UserId = userId
                };
                var httpResponseMessageApiResponse = await ApiHelper.ApiClient.PostAsync<string>(UserEndPoints.GetChangeUserPasswordEndPoint(userId), request, "application/json");
                // An unsuccessful response shows no alert and leaves the boxes filled; only
                // exceptions reach the error alert.
                if (httpResponseMessageApiResponse.IsSuccess)
                {
                    // Clear password boxes
                    passwordBox.OldPasswordBox.Password = null;
                    passwordBox.NewPasswordBox.Password = null;
                    passwordBox.ConfirmNewPasswordBox.Password = null;
                    UserInterfaceHelpers.Alert("Success", "Password changed successfully!", "OK");
                }
            }
            catch (Exception ex)
            {
                App.LogError(ex);
                UserInterfaceHelpers.Alert("Error", "Failed to change password. Please try again.", "OK");
            }
            finally
            {
                // This runs on every path past validation, so the busy state and label always
                // reset.
                IsBusy = false;
                ButtonText = "Change Password";
            }
        }
    }
}
