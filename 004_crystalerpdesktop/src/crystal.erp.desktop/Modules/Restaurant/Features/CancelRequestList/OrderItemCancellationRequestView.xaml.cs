/*
 * Shows restaurant requests awaiting a decision in two lists: order-item cancellations and
 * non-chargeable checkout requests. The user can approve or reject each request. The view model
 * starts loading both lists as soon as it is constructed, fetching them in parallel from the
 * restaurant API. Each approve or reject command posts to the server and, only on success, reloads
 * the one list it affected. A single flag switches which list the view presents.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Views;
using Crystal.Erp.Contracts.EndPoints;
using Microsoft.Extensions.Logging;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Features.CancelRequestList;

public partial class OrderItemCancellationRequestView : BaseView
{
    readonly RequestsListViewModel _vm;
    public OrderItemCancellationRequestView()
    {
        InitializeComponent();
        DataContext = _vm = new RequestsListViewModel();
    }
}

public partial class RequestsListViewModel : ObservableBase
{
    [ObservableProperty]
    public partial List<Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation.OrderItemCancellationRequestApiResponseModel> CancellationRequests { get; set; }

    [ObservableProperty]
    public partial List<Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable.NonChargeableCheckoutRequestListResponseApiModel> CheckoutRequests { get; set; }
    [ObservableProperty]
    public partial bool IsCancelListButtonEnabled { get; set; } = true;

    public RequestsListViewModel()
    {
        // Loading begins on a thread-pool thread and is not awaited, so this constructor returns
        // before any data arrives; errors are handled inside GetRequests.
        Task.Run(() => GetRequests());
    }
    public async Task GetRequests()
    {
        // Both fetches start when this line runs, before IsBusy is set. Awaiting them inside the
        // try means a failure in either one is logged and DataLoaded stays false.
        var listTask = Task.WhenAll(GetCancellationRequests(), GetCheckoutCancelRequests());
        try
        {
            IsBusy = true;
            await listTask;
            DataLoaded = true;
        }
        catch (Exception ex)
        {
            App.LogError(ex);
        }
        finally
        {
            IsBusy = false;
        }

    }
    public async Task GetCancellationRequests()
    {
        var res = await ApiHelper.ApiClient.GetAsync<List<Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation.OrderItemCancellationRequestApiResponseModel>>("/Restaurant/api/order-item-cancellation-request", null);
        // A failed response leaves the previous list in place rather than clearing it.
        if (res.IsSuccess is false)
            return;
        // Only entries whose status is exactly CancelApprovalPending are kept, and the server's
        // order is reversed, so a list returned as A, B, C shows as C, B, A.
        this.CancellationRequests = res.Result!.Where(r => r.Status == "CancelApprovalPending").Reverse().ToList();
    }

    public async Task GetCheckoutCancelRequests()
    {
        var res = await ApiHelper.ApiClient.GetAsync<List<Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable.NonChargeableCheckoutRequestListResponseApiModel>>(RestaurantEndPoint.NonChargeableCheckoutApprovalRequestList("Pending"));
        if (!res.IsSuccess)
            return;
        // The Pending filter is applied through the endpoint, so here the list is only reversed.
        this.CheckoutRequests = res.Result!.AsEnumerable().Reverse().ToList();
    }

    [RelayCommand]
    private void CancelListShowButtonClicked()
    {
        // True selects the cancellation list; the checkout command sets it false.
        IsCancelListButtonEnabled = true;

    }
    [RelayCommand]
    private void CheckoutListShowButtonClicked()
    {
        IsCancelListButtonEnabled = false;
    }
    [RelayCommand]
    public async Task ApproveOrderItemCancel(long cancelRequestId)
    {
        var res = await ApiHelper.ApiClient.PostAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(RestaurantEndPoint.GetOrderItemCancellationRequestApproveEndPoint(cancelRequestId), new object());
        if (!res.IsSuccess)
            return;

        // Only the cancellation list is refreshed; the checkout list keeps its current contents.
        await GetCancellationRequests();
    }

    [RelayCommand]
    public async Task RejectOrderItemCancel(long cancelRequestId)
    {
        var res = await ApiHelper.ApiClient.PostAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(RestaurantEndPoint.GetOrderItemCancellationRequestRejectEndPoint(cancelRequestId), new object());
        if (!res.IsSuccess)
            return;
        await GetCancellationRequests();
    }


    [RelayCommand]
    public async Task ApproveCheckout(int checkoutId)
    {
        var res = await ApiHelper.ApiClient.PostAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(RestaurantEndPoint.NonChargeableCheckoutApprovalUrl(checkoutId), new object());
        if (!res.IsSuccess)
            return;

        await GetCheckoutCancelRequests();
    }

    [RelayCommand]
    public async Task RejectCheckout(int checkoutId)
    {
        var res = await ApiHelper.ApiClient.PostAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(RestaurantEndPoint.NonChargeableCheckoutRejectUrl(checkoutId), new object());
        if (!res.IsSuccess)
            return;
        await GetCheckoutCancelRequests();
    }
}
