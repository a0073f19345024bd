using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Print;
using crystal.erp.desktop.Properties;
using Crystal.ERP.Desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.EndPoints;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Notification.Wpf;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Checkout
{
    public partial class CheckoutCompleteViewModel : ObservableBase
    {
        readonly long _invoiceId;
        [ObservableProperty, NotifyPropertyChangedFor(nameof(SendSmsButtonText))] public partial bool SendingSmsInProgress { get; set; }
        [ObservableProperty, NotifyPropertyChangedFor(nameof(SendEmailButtonText))] public partial bool SendingEmailInProgress { get; set; }
        public string CustomerFullName { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string CustomerEmail { get; set; }
        public string SendEmailButtonText => SendingEmailInProgress ? "Sending.." : "Send Email";
        public string SendSmsButtonText => SendingSmsInProgress ? "Sending.." : "Send SMS";
        public ICommand SendSmsCommand { get; }
        public ICommand SendEmailCommand { get; }
        public ICommand PrintInvoiceCommand { get; }
        /// <summary>
        /// A null customer is replaced by an empty one, so the contact fields start null and the
        /// send checks below reject them.
        /// </summary>
        public CheckoutCompleteViewModel(long invoiceId, RestaurantOrderCheckoutRequestCustomerApiModel customer)
        {
            customer ??= new RestaurantOrderCheckoutRequestCustomerApiModel();
            CustomerMobileNumber = customer.MobileNumber;
            CustomerEmail = customer.Email;
            CustomerFullName = customer.FullName;
            _invoiceId = invoiceId;
            SendSmsCommand = new Command(async _ => await SendSmsInvoiceAsync());
            SendEmailCommand = new Command(async _ => await SendEmailInvoiceAsync());
            PrintInvoiceCommand = new Command(async e => await PrintInvoiceAsync());
        }

        /// <summary>
        /// Uses the first stored invoice printer. Without one, the user is alerted and the invoice
        /// is not fetched.
        /// </summary>
        private async Task PrintInvoiceAsync()
        {
            try
            {
                var printer = CrystalDatabase.Instance.GetData<InvoicePrinterDbModel>().FirstOrDefault();
                var printerName = printer?.PrinterName;
                if (printerName == null)
                {
                    UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing", "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
                var res = await ApiHelper.ApiClient.GetAsync<RestaurantInvoiceResponseApiModel>(
                    RestaurantEndPoint.GetRestaurantInvoice(
                        _invoiceId,
                        long.Parse(UserSettings.BranchId))
                        );
                if (!res.IsSuccess) return;
                var company = await CompanyHelper.GetCompanyDetailAsync();
                var customer = new RestaurantCustomerResponseApiModel()
                {
                    Name = CustomerFullName,
                    Email = CustomerEmail,
                    PrimaryMobile = CustomerMobileNumber
                };

                // Both date arguments receive today's date in Nepali short form.
                var invoice = new RestaurantInvoicePrint(
                    res.Result,
                    company,
                    customer,
                    DateTimeHelper.ToNepaliShortDate(DateTime.Now),
                    DateTimeHelper.ToNepaliShortDate(DateTime.Now),
                    false
                    );
                invoice.Print(printerName);
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }

        /// <summary>
        /// SendingSmsInProgress blocks repeated taps while a send is awaited and switches the
        /// button text to "Sending..". SMS requires a name and a mobile number; the email is passed
        /// along but not required.
        /// </summary>
        private async Task SendSmsInvoiceAsync()
        {
            if (SendingSmsInProgress)
                return;
            try
            {
                if (string.IsNullOrWhiteSpace(CustomerFullName) || string.IsNullOrWhiteSpace(CustomerMobileNumber))
                {
                    UserInterfaceHelpers.Alert("Error", "In order to send invoice sms, please provide customer full name and mobile number", "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
                IsBusy = SendingSmsInProgress = true;
                await InvoiceSmsHelper.SendInvoiceSmsAsync(_invoiceId, new InvoiceSmsRequestApiModel()
                {
                    CustomerName = CustomerFullName,
                    MobileNumber = CustomerMobileNumber,
                    BranchId = long.Parse(UserSettings.BranchId),
                    Email = CustomerEmail
                });
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = SendingSmsInProgress = false;
            }
        }

        /// <summary>
        /// Email requires a name, an email and a mobile number. IsBusy is set before validation,
        /// and the finally block clears it even when validation returns early.
        /// </summary>
        private async Task SendEmailInvoiceAsync()
        {
            if (SendingEmailInProgress)
                return;
            try
            {
                IsBusy = true;
                if (string.IsNullOrWhiteSpace(CustomerFullName) || string.IsNullOrWhiteSpace(CustomerEmail) || string.IsNullOrWhiteSpace(CustomerMobileNumber))
                {
                    UserInterfaceHelpers.Alert("Error", "In order to send invoice email, please provide customer full name, email and mobile number", "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
                // The in-progress flag is set only after validation passes, so a rejected attempt
                // never shows "Sending..".
                SendingEmailInProgress = true;
                await InvoiceEmailHelper.SendInvoiceEmailAsync(_invoiceId, new InvoiceEmailRequestApiModel()
                {
                    CustomerName = CustomerFullName,
                    Email = CustomerEmail,
                    MobileNumber = CustomerMobileNumber,
                    BranchId = long.Parse(UserSettings.BranchId)
                });
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = SendingEmailInProgress = false;
            }
        }

        /// <summary>
        /// Downloads the PDF with a separate HttpClient that requests JSON. The bearer header is
        /// added only when a token is stored.
        /// </summary>
        [RelayCommand]
        private async Task DownloadInvoice()
        {
            IsBusy = true;
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    if (!string.IsNullOrWhiteSpace(UserSettings.AccessToken))
                        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + UserSettings.AccessToken);
                    string url = $"{Settings.Default.BaseAddress.TrimEnd('/')}{RestaurantEndPoint.GetDownloadInvoicePdfEndPoint(_invoiceId)}";
                    HttpResponseMessage response = await httpClient.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        // Uses the Content-Disposition file name with surrounding quotes removed.
                        // When no name is given, the dialog opens with an empty file name.
                        string fileName = response.Content.Headers.ContentDisposition?.FileName?.Trim('"') ?? "";

                        var sfd = new Microsoft.Win32.SaveFileDialog()
                        {
                            FileName = fileName
                        };

                        // Cancelling the save dialog discards the downloaded content without any
                        // notice.
                        if (sfd.ShowDialog() == true)
                        {
                            using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create))
                            {
                                await response.Content.CopyToAsync(fs);
                                App.Notification.Show("File Downloaded Successfully", NotificationType.Success);
                            }
                        }
                    }
                    else
                    {
                        // For a non-success status, only the status code is shown to the user.
                        UserInterfaceHelpers.Alert("Error", $"{response.StatusCode} error!", "OK", null, "Cancel", null, false, AlertType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                App.LogError(ex);
                App.Notification.Show("Error", ex.Message, NotificationType.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
