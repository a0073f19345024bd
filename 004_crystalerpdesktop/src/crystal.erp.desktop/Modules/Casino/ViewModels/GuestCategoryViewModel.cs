/*
 * Holds one tab of guests that share a status, fetches them from the API for that status and turns
 * them into GuestViewModel items. The status is not stored separately; it is read from the first
 * word of Header, so a header of "Pending (12)" still queries "Pending". GetGuestAsync loads the
 * full list and rewrites Header with the count, while SearchGuestAsync fetches the same list again
 * and filters it by name. Both use the inherited IsBusy flag, so a call made while another is
 * running returns at once.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using Crystal.ERP.Desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.Casino.Guest;
using Crystal.Erp.Contracts.EndPoints;

using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Casino.EventDispatchers;
using crystal.erp.desktop.Modules.Casino.Models;
using crystal.erp.desktop.Properties;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Casino.ViewModels;

public partial class GuestCategoryViewModel : ObservableBase
{
    public ICommand SearchCommand { get; }
    [ObservableProperty]
    public partial string Header { get; set; } = default!;

    public string Status
    {
        get
        {
            // Splitting on a space keeps this working after GetGuestAsync appends the count, e.g.
            // "Verified (3)" gives "Verified".
            return Header.Split(' ')[0];
        }
    }

    [ObservableProperty]
    public partial ObservableCollection<GuestViewModel> Guests { get; set; } = [];

    public GuestCategoryViewModel()
    {
        // RefreshCommand is inherited. It always fetches again, unlike tab selection in
        // GuestListViewModel, which loads a category only when it is empty.
        RefreshCommand = new Command(async _ =>
        {
            await GetGuestAsync(true);
        });

        // The term is lower-cased here and names are lower-cased in the filter, so the search
        // ignores case.
        SearchCommand = new Command<string>(async term => await SearchGuestAsync(term.ToLowerInvariant()));
    }

    private async Task SearchGuestAsync(string term)
    {
        DataLoaded = false;

        if (IsBusy)
        {
            return;
        }

        try
        {
            IsBusy = true;

            var apiResponse = await ApiHelper.ApiClient.GetAsync<List<GuestResponseApiModel>>(CasinoEndPoints.GetGuestGetAllByStatusEndPoint(Status));

            if (apiResponse.IsSuccess)
            {
                // Names are matched with Contains, so "ann" matches both "Ann" and "Joanna". The
                // header count is left as it was.
                Guests = [.. apiResponse.Result!.Where(x => x.Name.ToLowerInvariant().Contains(term))
                .Select(x => new GuestViewModel
                {
                    FullName = $"#{x.MembershipNumber} {x.Name}",
                    Photo = x.Photo,
                    Gender = x.Gender,
                    Status = x.Status,
                    MembershipNumber = x.MembershipNumber
                })];
            }

            DataLoaded = true;
        }
        catch (Exception ex)
        {
            // Failures are only logged: Guests keeps its previous contents and DataLoaded stays
            // false.
            App.LogError(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task GetGuestAsync(bool refresh = false)
    {
        DataLoaded = false;

        if (IsBusy)
        {
            return;
        }

        try
        {
            IsBusy = true;

            var apiResponse = await ApiHelper.ApiClient.GetAsync<List<GuestResponseApiModel>>(CasinoEndPoints.GetGuestGetAllByStatusEndPoint(Status));

            if (apiResponse.IsSuccess)
            {
                Guests = [.. apiResponse.Result!
                .Select(x => new GuestViewModel
                {
                    FullName = $"#{x.MembershipNumber} {x.Name}",
                    Photo = x.Photo,
                    Gender = x.Gender,
                    Status = x.Status,
                    MembershipNumber = x.MembershipNumber
                })];

                // Rebuilt from Status each time, so repeated loads give "Pending (5)" rather than
                // appending counts onto the old header.
                Header = $"{Status} ({Guests.Count})";
            }

            DataLoaded = true;
        }
        catch (Exception ex)
        {
            // Failures are only logged: Guests keeps its previous contents and DataLoaded stays
            // false.
            App.LogError(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }
}
