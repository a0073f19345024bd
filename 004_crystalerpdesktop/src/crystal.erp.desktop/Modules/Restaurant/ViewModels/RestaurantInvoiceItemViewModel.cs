/*
 * One restaurant invoice row, with a command that opens the checkout-complete view to send the
 * bill by SMS or email.
 */
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Features.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;

using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels;

public class RestaurantInvoiceItemViewModel
{
    public long BillId { get; set; }
    public string CustomerName { get; set; }
    public decimal OrderTotal { get; set; }
    public decimal Discount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnedAmount { get; set; }
    public string TransactionDate { get; set; }
    public string Status { get; set; }

    public ICommand SendSmsEmailCommand { get; }

    public RestaurantInvoiceItemViewModel()
    {
        // The lambda ignores its parameter and reads BillId and CustomerName only when run, so
        // later changes to them are used; only FullName is filled on the customer model.
        SendSmsEmailCommand = new Command(_ =>
        {
            WindowHelper.PushWindow("Send SMS / Email", new CheckoutCompleteView(BillId, new RestaurantOrderCheckoutRequestCustomerApiModel()
            {
                FullName = this.CustomerName
            }),true);
        });
    }
}
