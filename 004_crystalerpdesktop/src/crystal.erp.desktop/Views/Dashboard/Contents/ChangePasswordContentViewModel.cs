/*
 * Runs a change-password form. The command receives the view's password-box container and checks
 * the three bound fields in order. If they pass, it posts the old and new password with the stored
 * user id to the account update endpoint. Only the first failing check is flagged, so the user
 * fixes one field at a time. IsBusy and ButtonText show the request in progress and are restored
 * in the finally block on success, non-OK status or exception.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.Dto;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;

namespace crystal.erp.desktop.Views.Dashboard.Contents;

public partial class ChangePasswordContentViewModel : ObservableBase
{
    /// <summary>
    /// Each field becomes a generated observable property for binding; each HasError flag pairs
    /// with its ErrorText string.
    /// </summary>
    [ObservableProperty]
    private string? oldPassword;
    [ObservableProperty]
    private string? newPassword;
    [ObservableProperty]
    private string? confirmNewPassword;
    [ObservableProperty]
    private bool hasErrorOnOldPassword;
    [ObservableProperty]
    private bool hasErrorOnNewPassword;
    [ObservableProperty]
    private bool hasErrorOnConfirmNewPassword;
    [ObservableProperty]
    private string? oldPasswordErrorText;
    [ObservableProperty]
    private string? newPasswordErrorText;
    [ObservableProperty]
    private string? confirmNewPasswordErrorText;

    public ICommand ChangePasswordCommand { get; }

    [ObservableProperty]
    private string buttonText = "Change Password";
    public ChangePasswordContentViewModel()
    {
        // The parameter is dynamic, so the passed object must expose OldPasswordBox,
        // NewPasswordBox and ConfirmNewPasswordBox at run time; a missing member fails only when
        // that line runs.
        ChangePasswordCommand = new Command<dynamic>(async passwordBox =>
        {
            await ChangePasswordAsync(passwordBox);
        });
    }

    private async Task ChangePasswordAsync(dynamic passwordBox)
    {
        // Only the flags are reset; the error texts keep their last value.
        HasErrorOnOldPassword = false;
        HasErrorOnNewPassword = false;
        HasErrorOnConfirmNewPassword = false;

        if (string.IsNullOrEmpty(OldPassword))
        {
            HasErrorOnOldPassword = true;
            OldPasswordErrorText = "Old password is required";
            passwordBox.OldPasswordBox.Focus();
            return;
        }
        else if (string.IsNullOrEmpty(NewPassword))
        {
            HasErrorOnNewPassword = true;
            NewPasswordErrorText = "New password is required";
            passwordBox.NewPasswordBox.Focus();
            return;
        }
        else if (string.IsNullOrEmpty(ConfirmNewPassword))
        {
            HasErrorOnConfirmNewPassword = true;
            ConfirmNewPasswordErrorText = "Confirm password is required";
            passwordBox.ConfirmNewPasswordBox.Focus();
            return;
        }
        else if (!string.Equals(NewPassword, ConfirmNewPassword))
        {
            // string.Equals here is ordinal and case-sensitive, so "Abc1" against "abc1" counts as
            // a mismatch; unlike the checks above, this branch moves no focus.
            HasErrorOnConfirmNewPassword = true;
            ConfirmNewPasswordErrorText = "New password and confirm new password didn't match";
            return;
        }

        // The busy check comes after validation, so a repeat click during a request still
        // validates but sends nothing.
        if (IsBusy) return;

        try
        {
            IsBusy = true;
            ButtonText = "Changing Password...";

            // long.Parse throws if UserSettings.UserId is not numeric, which lands in the catch
            // below with the generic failure alert.
            var result = await ApiRequestHandler.MakeApiRequestAsync<PasswordChangeRequestApiModel>
                ("/api/account/update-password", RequestMethod.POST, requestBody: new PasswordChangeRequestApiModel
                {
                    OldPassword = OldPassword,
                    Password = NewPassword,
                    UserId = long.Parse(UserSettings.UserId)
                });

            // Any status other than 200, even another 2xx code, is treated as failure and shows
            // the response message.
            if (result.Status != System.Net.HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", result.Message, "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }

            // Only the view's password boxes are cleared here, not the view-model string
            // properties.
            passwordBox.OldPasswordBox.Password = null;
            passwordBox.NewPasswordBox.Password = null;
            passwordBox.ConfirmNewPasswordBox.Password = null;
            UserInterfaceHelpers.Alert("Success", "Password changed successfully!", "OK", null, "Cancel", null, false, AlertType.Information);
        }
        catch (Exception ex)
        {
            App.LogError(ex);
            UserInterfaceHelpers.Alert("Error", "Failed to change password. Please try again.", "OK", null, "Cancel", null, false, AlertType.Error);
        }
        finally
        {
            IsBusy = false;
            ButtonText = "Change Password";
        }
    }
}
