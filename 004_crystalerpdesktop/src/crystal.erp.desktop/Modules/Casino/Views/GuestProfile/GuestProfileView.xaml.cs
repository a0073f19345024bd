/*
 * Code-behind that creates a GuestProfileViewModel as the view's data context and disposes it when
 * the view unloads.
 */
using crystal.erp.desktop.Helpers;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Casino.Views.GuestProfile;

/// <summary>
/// Interaction logic for GuestProfileView.xaml
/// </summary>
public partial class GuestProfileView : UserControl
{
    readonly GuestProfileViewModel _vm;
    #region Constructors
    public GuestProfileView()
    {
        InitializeComponent();
        DataContext = _vm = new();
        // Dispose removes the view model's GuestTapped subscription.
        Unloaded += (s, e) => _vm.Dispose();
    }
    #endregion
}
