/*
 * Sends an invoice SMS request as JSON to the checkout endpoint built from the invoice id through
 * the shared API client, then shows a success notification.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.EndPoints;
using Notification.Wpf;
using System.Threading.Tasks;
using crystal.erp.desktop.Helpers;

namespace crystal.erp.desktop.Modules.Restaurant.Helpers
{
    public static class InvoiceSmsHelper
    {
        public static async Task SendInvoiceSmsAsync(long invoiceId, InvoiceSmsRequestApiModel invoiceSms)
        {
            var response = await ApiHelper.ApiClient
                .PostAsync<InvoiceSmsResponseRequestApiModel>(
                    RestaurantEndPoint.GetOrderSendSmsOnCheckoutEndPoint(invoiceId),
                    invoiceSms,
                    "application/json");

            // Only IsSuccess is checked and the typed response body is never read; a failure
            // returns silently with no message to the user.
            if (!response.IsSuccess)
            {
                return;
            }
            App.Notification.Show("Success", "SMS inoivce sent successfully!", NotificationType.Success);
        }
    }
}
