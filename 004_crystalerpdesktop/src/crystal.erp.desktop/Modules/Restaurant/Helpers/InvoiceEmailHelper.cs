/*
 * Posts the invoice email request as JSON to the checkout endpoint built from the invoice id,
 * using the shared API client, and shows a success notification when the call succeeds.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.EndPoints;
using Microsoft.AspNetCore.Http.HttpResults;
using Notification.Wpf;
using System;
using System.Threading.Tasks;

namespace crystal.erp.desktop.Modules.Restaurant.Helpers
{
    public static class InvoiceEmailHelper
    {
        public static async Task SendInvoiceEmailAsync(long invoiceId, InvoiceEmailRequestApiModel invoiceEmail)
        {
            var response = await crystal.erp.desktop.Helpers.ApiHelper.ApiClient
                     .PostAsync<NoContent>(RestaurantEndPoint.GetOrderSendInvoiceEmailOnCheckoutEndPoint(invoiceId), invoiceEmail, "application/json");

            // A failed call returns without any notification, so the caller gets no signal that
            // the email was not sent.
            if (!response.IsSuccess)
            {
                return;
            }
            App.Notification.Show("Success","Email inoivce sent successfully!", NotificationType.Success);
        }
    }
}
