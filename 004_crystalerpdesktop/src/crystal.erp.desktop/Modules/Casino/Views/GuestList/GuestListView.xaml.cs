/*
 * Shows guests in three status tabs (Pending, Verified, Banned), each backed by a
 * GuestCategoryViewModel. A tab's list is fetched the first time the tab is selected and kept
 * afterwards; switching back later does not reload it, and refreshing is left to the category's
 * own command. On load, the view selects the first tab and loads that category.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Casino.Guest;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.ViewModels;
using crystal.erp.desktop.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Casino.Views.GuestList;

public partial class GuestListViewModel : ObservableBase
{
    /// <summary>
    /// Index of the selected tab. It starts at 0, the Pending tab.
    /// </summary>
    int _currentIndex;

    public ICommand SelectionChangedCommand { get; }

    [ObservableProperty]
    public ObservableCollection<GuestCategoryViewModel> guestCategories = [];

    public GuestListViewModel()
    {
        SelectionChangedCommand = new Command<TabControl>(async tab => await HandleSelectionChangedAsync(tab));

        // Each header's first word becomes the category's Status, which is the value sent to the
        // API.
        GuestCategories.Add(new GuestCategoryViewModel { Header = "Pending" });
        GuestCategories.Add(new GuestCategoryViewModel { Header = "Verified" });
        GuestCategories.Add(new GuestCategoryViewModel { Header = "Banned" });
    }

    private async Task HandleSelectionChangedAsync(TabControl tab)
    {
        _currentIndex = tab.SelectedIndex;

        // A category that already has guests is not fetched again; one whose result was empty is
        // fetched on every selection.
        if (GuestCategories[_currentIndex].Guests.Any())
        {
            return;
        }

        await GuestCategories[_currentIndex].GetGuestAsync();
    }

    public async Task LoadInitialDataAsync()
    {
        await GuestCategories[_currentIndex].GetGuestAsync();
    }
}

/// <summary>
/// Interaction logic for GuestlistView.xaml
/// </summary>
public partial class GuestListView : BaseView
{
    private readonly GuestListViewModel _vm;

    public GuestListView()
    {
        InitializeComponent();
        DataContext = _vm = new();
        // The TabControl itself is passed so the handler can read SelectedIndex.
        TheTabControl.SelectionChanged += (s, e) => _vm.SelectionChangedCommand.Execute(TheTabControl);

        Loaded += GuestListView_Loaded;
    }

    private async void GuestListView_Loaded(object sender, RoutedEventArgs e)
    {
        // Selecting index 0 may also raise SelectionChanged. GetGuestAsync's IsBusy guard makes an
        // overlapping call for the same tab return early.
        TheTabControl.SelectedIndex = 0;
        await _vm.LoadInitialDataAsync();
    }
}
