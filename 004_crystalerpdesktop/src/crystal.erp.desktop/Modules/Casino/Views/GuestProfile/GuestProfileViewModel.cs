/*
 * Shows the details of whichever guest is tapped elsewhere and lets staff verify, ban or print a
 * card for that guest. Each GuestTapped event from the resolved GuestEventDispatcher stores the
 * guest and loads its details by membership number into observable properties. Verify and ban ask
 * for confirmation, send a PUT keyed by GuestId and, on success, run RefreshCommand to reload the
 * same guest. Dispose must be called to drop the event subscription.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Casino.Guest;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Controls.PanZoom;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Modules.Casino.EventDispatchers;
using crystal.erp.desktop.Modules.Casino.Helpers;
using crystal.erp.desktop.Modules.Casino.Models;
using crystal.erp.desktop.Modules.Casino.ViewModels;
using crystal.erp.desktop.Modules.Casino.Views.CardPrint;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Casino.Views.GuestProfile;

public partial class GuestProfileViewModel : ObservableBase
{
    #region Fields
    /// <summary>
    /// Resolved once in the constructor; its GuestTapped event drives every profile load.
    /// </summary>
    readonly GuestEventDispatcher _guestStore;
    /// <summary>
    /// Last tapped guest; RefreshCommand reloads by its MembershipNumber and does nothing while
    /// this is still null.
    /// </summary>
    GuestViewModel _currentGuest;
    #endregion

    #region Properties
    /// <summary>
    /// GuestId starts at 0, so the profile counts as empty until a load succeeds and assigns a
    /// positive id.
    /// </summary>
    public bool IsEmpty => GuestId <= 0;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmpty))]
    public partial long GuestId { get; set; }
    [ObservableProperty]
    public partial string Name { get; set; }
    /// <summary>
    /// Changing Photo also raises a change for ProfileImage, which is built from it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ProfileImage))]
    public partial string Photo { get; set; }
    [ObservableProperty]
    public partial string Nationality { get; set; }
    [ObservableProperty]
    public partial string ClassName { get; set; }
    [ObservableProperty]
    public partial string Gender { get; set; }
    [ObservableProperty]
    public partial string MaritalStatus { get; set; }
    public string CreatedAt { get; set; }
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DocumentImage))]
    public partial string Document { get; set; }
    [ObservableProperty]
    public partial string GroupName { get; set; }
    [ObservableProperty]
    public partial long MembershipNo { get; set; }
    /// <summary>
    /// A Status change re-raises IsVerified and GuestStatus, the two values derived from it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsVerified), nameof(GuestStatus))]
    public partial string Status { get; set; }
    /// <summary>
    /// Compared case-insensitively, so "Verified" and "VERIFIED" both count; a null Status gives
    /// false.
    /// </summary>
    public bool IsVerified => Status?.ToLowerInvariant() == "verified";
    public GuestStatus GuestStatus => GuestStatusHelper.GetGuestStatus(Status);
    [ObservableProperty]
    public partial string MobileNumber { get; set; }
    [ObservableProperty]
    public partial string Address { get; set; }

    /// <summary>
    /// Joins the base address and the relative path, e.g. Photo "img/p.png" gives BaseAddress +
    /// "/img/p.png"; a null Photo leaves a bare trailing slash.
    /// </summary>
    public string ProfileImage => App.BaseAddress + "/" + Photo;
    public string DocumentImage => App.BaseAddress + "/" + Document;

    #region Command
    public ICommand PrintCardTappedCommand { get; }
    public ICommand VerifyTappedCommand { get; }
    public ICommand BanTappedCommand { get; }
    public ICommand PrintCardCommand { get; }
    public ICommand ViewGuestDocumentCommand { get; }

    public ICommand ViewGuestProfileCommand { get; }
    #endregion

    /// <summary>
    /// Shared guard for verify and ban, so only one of the two PUT requests runs at a time; cleared
    /// in their finally blocks.
    /// </summary>
    public bool VerifyBanInProgress { get; set; }
    #endregion

    public GuestProfileViewModel()
    {
        ViewGuestProfileCommand = new Command<string>(url =>
        {
            WindowHelper.PushWindow("Profile", new PanZoomView(url));
        });
        VerifyTappedCommand = new Command(HandleVerifyGuest);
        BanTappedCommand = new Command(HandleBanGuest);
        PrintCardCommand = new Command(HandlePrintCard);
        ViewGuestDocumentCommand = new Command<string>(url =>
        {
            WindowHelper.PushWindow("Document", new PanZoomView(url));
        });
        // Reloads the stored guest; run after a successful verify or ban so Status and its derived
        // flags match the server.
        RefreshCommand = new Command(async _ =>
        {
            if (_currentGuest != null)
                await GetGuestProfileAsync(_currentGuest.MembershipNumber, true);
        });

        _guestStore = App.Resolve<GuestEventDispatcher>();
        _guestStore.GuestTapped += _guestStore_GuestTapped;
    }

    #region Event Handlers

    private void _guestStore_GuestTapped(GuestViewModel guest)
    {
        // Stored before the load so RefreshCommand targets the latest tapped guest even when this
        // load fails.
        _currentGuest = guest;

        // The load is handed to RunOnMainThread, so the property assignments in
        // GetGuestProfileAsync run through that helper.
        UserInterfaceHelpers.RunOnMainThread(async () => await GetGuestProfileAsync(guest.MembershipNumber));
    }
    #endregion


    #region Command
    private void HandlePrintCard()
    {
        WindowHelper.PushWindow("Card Print", new CardPrintView(MembershipNo), true, true);
    }
    private async Task VerifyGuestAsync()
    {
        // Returns at once if a verify or ban is already running, so repeated confirmations send
        // one request.
        if (VerifyBanInProgress)
            return;
        try
        {
            VerifyBanInProgress = true;

            // Sends an empty JSON object; the guest is identified only by the GuestId in the
            // endpoint.
            var res = await ApiClient.PutAsync<GuestResponseApiModel>(Crystal.Erp.Contracts.EndPoints.CasinoEndPoints.GuestVerifyEndPoint(GuestId), new { }, "application/json");

            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                if (!res.IsSuccess)
                    return;

                App.Notification.Show("Success", "Guest verified successfully!", Notification.Wpf.NotificationType.Success);
                RefreshCommand?.Execute(null);
            });
        }
        catch (Exception e)
        {
            App.LogError(e);
        }
        finally
        {
            VerifyBanInProgress = false;
        }
    }


    private void HandleVerifyGuest()
    {
        // The verify request runs only if the user confirms with Yes.
        UserInterfaceHelpers.Alert("Are you sure?", "You want to verify this guest?", "Yes", async () =>
        {
            await VerifyGuestAsync();
        }, "No", type: AlertType.Information);
    }

    private async Task BanGuestAsync()
    {
        if (VerifyBanInProgress)
            return;
        try
        {
            VerifyBanInProgress = true;

            // Same shape as VerifyGuestAsync but against the ban endpoint, sharing the
            // VerifyBanInProgress guard.
            var res = await ApiClient.PutAsync<GuestResponseApiModel>(Crystal.Erp.Contracts.EndPoints.CasinoEndPoints.GetGuestBanEndPoint(GuestId), new { }, "application/json");

            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                if (!res.IsSuccess)
                    return;

                App.Notification.Show("Success", "Guest banned successfully!", Notification.Wpf.NotificationType.Success);
                RefreshCommand?.Execute(null);
            });
        }
        catch (Exception e)
        {
            App.LogError(e);
        }
        finally
        {
            VerifyBanInProgress = false;
        }
    }

    private void HandleBanGuest()
    {
        UserInterfaceHelpers.Alert("Are you sure?", "You want to ban this guest?", "Yes", async () =>
        {
            await BanGuestAsync();
        }, "No", type: AlertType.Information);
    }
    #endregion

    #region Guest Profile
    private async Task GetGuestProfileAsync(long membershipNumber, bool refresh = false)
    {
        // Cleared first so no stale loaded state shows; it becomes true only after every field
        // below is assigned.
        DataLoaded = false;
        try
        {
            IsBusy = true;
            var response = await ApiClient.GetAsync<GuestDetailsResponseApiModel>(Crystal.Erp.Contracts.EndPoints.CasinoEndPoints.GuestDetailsEndPoint(membershipNumber));

            // A failed response leaves the previous guest's fields in place with DataLoaded false.
            if (!response.IsSuccess)
                return;

            var profile = response.Result;

            GuestId = profile.GuestId;
            // Combines number and name for display, e.g. membership 1024 and name "Name" give
            // "#1024 Name".
            Name = $"#{profile.MembershipNumber} {profile.Name}";
            Photo = profile.Photo;
            Nationality = profile.Nationality;
            ClassName = profile.ClassName;
            Gender = profile.Gender;
            MaritalStatus = profile.MaritalStatus;
            Document = profile.Document;
            MobileNumber = profile.MobileNumber;
            Address = profile.Address;
            GroupName = profile.GroupName;
            MembershipNo = profile.MembershipNumber;
            Status = profile.Status;

            DataLoaded = true;

        }
        catch (Exception e)
        {
            App.LogError(e);
        }
        finally
        {
            IsBusy = false;
        }
    }
    #endregion

    public override void Dispose()
    {
        // Without this the dispatcher keeps a reference to this view model and keeps loading
        // profiles into it after the view is gone.
        _guestStore.GuestTapped -= _guestStore_GuestTapped;
    }
}
