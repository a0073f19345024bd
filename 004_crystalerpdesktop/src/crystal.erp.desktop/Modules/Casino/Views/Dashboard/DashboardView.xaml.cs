/*
 * Provides the casino dashboard's commands: opening the guest list window, clearing the cached
 * card images and logo used by card printing, and saving a fallback company website to user
 * settings. The constructor also registers GuestEventDispatcher as a singleton in the app
 * container; GuestViewModel resolves it when a guest is tapped.
 */
using Crystal.ERP.Desktop.Helpers;

using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.EventDispatchers;
using crystal.erp.desktop.Modules.Casino.Views.CardPrint;
using crystal.erp.desktop.Modules.Casino.Views.GuestList;
using crystal.erp.desktop.Properties;
using crystal.erp.desktop.Views;

using System;
using System.Windows.Input;

using Unity;

namespace crystal.erp.desktop.Modules.Casino.Views.Dashboard;

public class DashboardViewModel : ObservableBase
{
    public ICommand OpenGuestListCommand { get; }
    public ICommand ClearCacheCommand { get; }
    public ICommand UpdateDefaultCompanyWebsiteCommand { get; }

    public DashboardViewModel()
    {
        // Registered here so that later Resolve<GuestEventDispatcher> calls return one shared
        // instance.
        App.Container.RegisterType<GuestEventDispatcher>(TypeLifetime.Singleton);

        OpenGuestListCommand = new Command(_ =>
        {
            WindowHelper.OpenWindow<GuestListView>("Guests");
        });

        ClearCacheCommand = new Command(HandleClearCache);
        UpdateDefaultCompanyWebsiteCommand = new Command(HandleUpdateDefaultCompanyWebsite);
    }

    private void HandleUpdateDefaultCompanyWebsite()
    {
        var result = UserInterfaceHelpers.Prompt("Update Company Website",
            "If you have left the company website empty on your website, this will be used as a default website",
            null, "OK");

        if (result.IsCanceled)
        {
            return;
        }

        // Save persists the value. Card printing uses it when the company record has no website or
        // its value cannot be parsed as a URI.
        Settings.Default.CompanyWebsite = result.Value!;
        Settings.Default.Save();
        App.Notification.Show("Company website saved!", Notification.Wpf.NotificationType.Success);
    }

    private void HandleClearCache()
    {
        try
        {
            // Removes the downloaded backgrounds, photos and saved card PNGs, plus the logo, so
            // the next card build downloads them again.
            FileHelpers.DeleteFolderContents(CardPrintViewModel.CASINO_CARD_IMAGES_ROOT_PATH);
            FileHelpers.DeleteFile(CardPrintViewModel.COMPANY_LOGO);
            App.Notification.Show("Cache Cleared!", Notification.Wpf.NotificationType.Success);
        }
        catch (Exception ex)
        {
            // Errors are logged and shown to the user rather than thrown.
            App.LogError(ex);
            App.Notification.Show("Could not clear cache", Notification.Wpf.NotificationType.Error);
        }
    }
}

/// <summary>
/// Interaction logic for DashboardView.xaml
/// </summary>
public partial class DashboardView : BaseView
{
    public DashboardView()
    {
        InitializeComponent();
        DataContext = new DashboardViewModel();
    }
}
