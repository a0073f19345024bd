/*
 * Per-guest item shown in a category list. It builds the photo URL from the server base address,
 * derives the status badge and forwards taps to the shared GuestEventDispatcher.
 */
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.EventDispatchers;
using crystal.erp.desktop.Modules.Casino.Helpers;
using crystal.erp.desktop.Modules.Casino.Models;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Casino.ViewModels;

public class GuestViewModel
{
    public string ProfileImage { get => App.BaseAddress + "/" + Photo; }
    public required string Photo { get; set; }
    public long MembershipNumber { get; set; }
    public required string FullName { get; set; }
    public required string Gender { get; set; }
    public required string Status { get; set; }
    /// <summary>
    /// Computed on every read, so a changed Status produces a fresh badge.
    /// </summary>
    public GuestStatus GuestStatus => GuestStatusHelper.GetGuestStatus(Status);

    public ICommand GuestTappedCommand { get; }

    public GuestViewModel()
    {
        GuestTappedCommand = new Command(HandleGuestTapped);
    }

    private void HandleGuestTapped()
    {
        // Resolved from the container on each tap. Once DashboardViewModel has registered it as a
        // singleton, every guest's tap goes to the same instance and its listeners.
        var dispatcher = App.Resolve<GuestEventDispatcher>();
        dispatcher.NotifyGuestTapped(this);
    }
}
