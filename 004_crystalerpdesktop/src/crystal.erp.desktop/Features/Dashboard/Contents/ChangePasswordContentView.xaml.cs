/*
 * Code-behind for a change-password form. Password box text is copied into the view model by hand
 * on each change. Submitting by button or Enter key passes the three boxes to the view model's
 * ChangePasswordCommand.
 */
using crystal.erp.desktop.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace crystal.erp.desktop.Features.Dashboard.Contents;
/// <summary>
/// Interaction logic for ChangePasswordContentView.xaml
/// </summary>
public partial class ChangePasswordContentView : UserControl
{

    /// <summary>
    /// Set only when DataContext changes, so every handler below relies on the DataContext being a
    /// ChangePasswordContentViewModel first.
    /// </summary>
    ChangePasswordContentViewModel _vm;
    public ChangePasswordContentView()
    {
        InitializeComponent();





        TheOldPasswordBox.PasswordChanged += (s, e) =>
        {
            // Clears this field's error as soon as the user edits it, before storing the new text.
            _vm.HasErrorOnOldPassword = false;

            _vm.OldPassword = TheOldPasswordBox.Password;
        };

        TheNewPasswordBox.PasswordChanged += (s, e) =>
        {
            _vm.HasErrorOnNewPassword = false;
            _vm.NewPassword = TheNewPasswordBox.Password;
        };

        TheConfirmNewPasswordBox.PasswordChanged += (s, e) =>
        {
            _vm.HasErrorOnConfirmNewPassword = false;
            _vm.ConfirmNewPassword = TheConfirmNewPasswordBox.Password;

        };

        ChangePasswordButton.Click += (s, e) =>
        {
            ExecutePasswordChangeCommand();

        };

        DataContextChanged += (s, e) =>
        {
            _vm =  (DataContext as ChangePasswordContentViewModel);

        };

        // Pressing Enter anywhere in this control submits the form, just as the button does.
        InputBindings.Add(new KeyBinding { Key = Key.Enter, Command = new Command(ExecutePasswordChangeCommand) });

        Loaded += (s, e) =>
        {

            TheOldPasswordBox.Focus();

        };
    }

    void ExecutePasswordChangeCommand()
    {

        // The box controls themselves are wrapped in an anonymous object, so the command receives
        // them as a plain object.
        _vm.ChangePasswordCommand.Execute(new {


            OldPasswordBox = TheOldPasswordBox,
             NewPasswordBox= TheNewPasswordBox,
               ConfirmNewPasswordBox = TheConfirmNewPasswordBox,



        });
    }
  
}
