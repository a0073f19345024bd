/*
 * Loads two lists of pending approval requests from the restaurant API, order item cancellations
 * and non-chargeable checkouts, and lets the user approve or reject each entry. The constructor
 * starts GetRequests on a background task, which runs both fetches at once and sets IsBusy and
 * DataLoaded around them. Each approve or reject command posts to the server and, on success,
 * reloads only the list it changed. Two commands share one boolean flag that switches between the
 * lists.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Views.CancelRequestList
{
    public partial class RequestsListViewModel : ObservableBase
    {
        [ObservableProperty]
        private List<OrderItemCancellationRequestApiResponseModel> cancellationRequests;

        [ObservableProperty]
        private List<NoneChargeableCheckoutRequestListResponseApiModel> checkoutRequests;
        [ObservableProperty]
        private bool isCancelListButtonEnabled = true;


        /// <summary>
        /// The constructor does not wait for this task, so both lists stay null until their fetches
        /// finish. GetRequests catches its own exceptions, so nothing escapes unobserved.
        /// </summary>
        public RequestsListViewModel()
        {
            // Fire and forget the data fetch operation
            Task.Run(() => GetRequests());
        }


        public async Task GetRequests()
        {
            // Both fetches start here, before IsBusy is set. Awaiting inside the try logs a
            // failure from either one. If one fetch fails, the other still finishes and assigns
            // its list, but DataLoaded stays false.
            var tasks = Task.WhenAll
                (
                GetCancellationRequests(),
                GetCheckoutCancelRequests()
                );

            try
            {
                IsBusy = true;
                await tasks;

                DataLoaded = true;
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally { IsBusy = false; }
        }
        public async Task GetCancellationRequests()
        {
            var listResult = await ApiRequestHandler.MakeApiRequestForListAsync<OrderItemCancellationRequestApiResponseModel>
                ("/Restaurant/api/order-item-cancellation-request", RequestMethod.GET);

            // On any non-OK status an alert is shown and the list keeps its previous value.
            if (listResult.Status != HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", listResult.Message, "OK");
                return;
            }

            // This list is filtered here to the "PENDINGAPPROVAL" status. The checkout list
            // instead passes "Pending" to the endpoint builder and is not filtered in this class.
            CancellationRequests = listResult.Result.Where(r => r.Status == "PENDINGAPPROVAL").ToList();
            // Reverse works in place on the list already assigned, so [A, B, C] from the server
            // becomes [C, B, A]. It raises no second property change.
            CancellationRequests.Reverse();
        }
        public async Task GetCheckoutCancelRequests()
        {
            var listResult = await ApiRequestHandler.MakeApiRequestForListAsync<NoneChargeableCheckoutRequestListResponseApiModel>
                (RestaurantEndPoint.NonChargeableCheckoutApprovalRequestList("Pending"), RequestMethod.GET);

            if (listResult.Status != HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", listResult.Message, "OK");
                return;
            }

            CheckoutRequests = listResult.Result;
            CheckoutRequests.Reverse();
        }

        [RelayCommand]
        private void CancelListShowButtonClicked()
        {
            // True marks the cancellation list and the checkout command sets false. The flag
            // starts true.
            IsCancelListButtonEnabled = true;
        }
        [RelayCommand]
        private void CheckoutListShowButtonClicked()
        {
            IsCancelListButtonEnabled = false;
        }

        [RelayCommand]
        public async Task ApproveOrderItemCancel(long orderItemId)
        {
            var result = await ApiRequestHandler.MakeApiRequestAsync
                (RestaurantEndPoint.GetOrderItemCancellationRequestApproveEndPoint(orderItemId), RequestMethod.POST);

            if (result.Status != HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", result.Message, "OK");
                return;
            }

            // Only the cancellation list is reloaded. The method has no try block, so an exception
            // from the request reaches the command.
            await GetCancellationRequests();
        }

        [RelayCommand]
        public async Task RejectOrderItemCancel(long orderItemId)
        {
            var result = await ApiRequestHandler.MakeApiRequestAsync
                (RestaurantEndPoint.GetOrderItemCancellationRequestRejectEndPoint(orderItemId), RequestMethod.POST);

            if (result.Status != HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", result.Message, "OK");
                return;
            }

            await GetCancellationRequests();
        }

        [RelayCommand]
        public async Task ApproveCheckout(int checkoutId)
        {
            var result = await ApiRequestHandler.MakeApiRequestAsync(RestaurantEndPoint.NonChargeableCheckoutApprovalUrl(checkoutId), RequestMethod.POST);

            if (result.Status != HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", result.Message, "OK");
                return;
            }

            // Only the checkout list is reloaded. The cancellation list keeps its current
            // contents.
            await GetCheckoutCancelRequests();
        }

        [RelayCommand]
        public async Task RejectCheckout(int checkoutId)
        {
            var result = await ApiRequestHandler.MakeApiRequestAsync(RestaurantEndPoint.NonChargeableCheckoutRejectUrl(checkoutId), RequestMethod.POST);

            if (result.Status != HttpStatusCode.OK)
            {
                UserInterfaceHelpers.Alert("Error", result.Message, "OK");
                return;
            }

            await GetCheckoutCancelRequests();
        }
    }
}
