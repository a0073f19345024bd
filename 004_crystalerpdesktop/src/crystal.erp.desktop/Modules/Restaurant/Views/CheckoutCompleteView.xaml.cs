/*
 * Runs the screen shown after checkout for one invoice id: the user can edit the customer's name,
 * mobile and email, then send the invoice by SMS or email, print it on the configured invoice
 * printer, or download its PDF. The customer fields start from the optional customer passed in,
 * but each action reads their current values when it runs. Every action catches exceptions and
 * logs them instead of rethrowing. The sending flags stop a second SMS or email request from
 * starting while one is in flight.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Models;
using crystal.erp.desktop.Modules.Restaurant.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models.Database;
using Crystal.ERP.Desktop.Modules.Restaurant.Print;
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Properties;
using crystal.erp.desktop.Views;
using Crystal.Erp.Contracts;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.EndPoints;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Notification.Wpf;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class CheckoutCompleteView : BaseView
    {
        readonly CheckoutCompleteViewModel _vm;
        /// <summary>
        /// The customer is optional; once loaded, focus goes to FullNameBox so the name can be
        /// typed right away.
        /// </summary>
        public CheckoutCompleteView(long invoiceId, CustomerResponseApiModel? customer = null)
        {
            InitializeComponent();
            DataContext = _vm = new(invoiceId, customer);
            Loaded += (s, e) => FullNameBox.Focus();
        }
    }

    public partial class CheckoutCompleteViewModel : ObservableBase
    {
        /// <summary>
        /// Never null after the constructor, because a null argument is replaced with a new empty
        /// model.
        /// </summary>
        readonly CustomerResponseApiModel? _customer;
        readonly long _invoiceId;
        /// <summary>
        /// Set while a send is running so that repeated clicks on the same button return early.
        /// </summary>
        public bool SendingSmsInProgress { get; set; }
        public bool SendingEmailInProgress { get; set; }
        public string CustomerFullName { get; set; }
        public string CustomerMobileNumber { get; set; }
        public string CustomerEmail { get; set; }
        /// <summary>
        /// Button label derived from the sending flag.
        /// </summary>
        public string SendEmailButtonText => SendingEmailInProgress ? "Sending.." : "Send Email";
        public string SendSmsButtonText => SendingSmsInProgress ? "Sending.." : "Send SMS";
        public ICommand SendSmsCommand { get; }
        public ICommand SendEmailCommand { get; }
        public ICommand PrintInvoiceCommand { get; }
        public CheckoutCompleteViewModel(long invoiceId, CustomerResponseApiModel? customer)
        {
            // With no customer, the three editable fields start from the defaults of a blank
            // model.
            _customer = customer ?? new CustomerResponseApiModel();
            CustomerMobileNumber = _customer.PrimaryMobile;
            CustomerEmail = _customer.Email;
            CustomerFullName = _customer.FullName;
            _invoiceId = invoiceId;
            // All three commands ignore their parameter.
            SendSmsCommand = new Command(async _ => await SendSmsInvoiceAsync());
            SendEmailCommand = new Command(async _ => await SendEmailInvoiceAsync());
            PrintInvoiceCommand = new Command(async e => await PrintInvoiceAsync());
        }

        /// <summary>
        /// Uses the first printer stored in the local database; with no printer name it alerts and
        /// makes no request. It then fetches the invoice for the current branch and prints it with
        /// the company details and the customer as currently edited.
        /// </summary>
        private async Task PrintInvoiceAsync()
        {
            try
            {
                var printer = CrystalDatabase.Instance.GetData<InvoicePrinterModel>().FirstOrDefault();
                var printerName = printer?.PrinterName;
                if (printerName == null)
                {
                    UserInterfaceHelpers.Alert("Error", "Please Setup Invoice printer before printing", "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
                var res = await ApiRequestHandler.MakeApiRequestAsync<RestaurantInvoiceResponseApiModel>(
                    RestaurantEndPoint.GetRestaurantInvoice(
                        _invoiceId,
                        long.Parse(UserSettings.BranchId))
                        );
                // Only 200 OK counts as success; any other status, including other 2xx codes,
                // shows the message and stops.
                if (res.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", res.Message, NotificationType.Error);
                    return;
                }
                var company = await CompanyHelper.GetCompanyDetailAsync();
                // Built from the edited fields, so changes made on this screen appear on the print
                // even though _customer is never updated.
                var customer = new CustomerResponseApiModel()
                {
                    FullName = CustomerFullName,
                    Email = CustomerEmail,
                    PrimaryMobile = CustomerMobileNumber
                };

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
        /// For SMS, name and mobile are required; the email is sent along even when blank.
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
                // The busy flags are set only after validation, so a failed check leaves them
                // untouched.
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

        private async Task SendEmailInvoiceAsync()
        {
            if (SendingEmailInProgress)
                return;
            try
            {
                // Unlike SMS, IsBusy is set before validation; the finally block still clears it
                // on the early return.
                IsBusy = true;
                // Email needs all three fields.
                if (string.IsNullOrWhiteSpace(CustomerFullName) || string.IsNullOrWhiteSpace(CustomerEmail) || string.IsNullOrWhiteSpace(CustomerMobileNumber))
                {
                    UserInterfaceHelpers.Alert("Error", "In order to send invoice email, please provide customer full name, email and mobile number", "OK", null, "Cancel", null, false, AlertType.Error);
                    return;
                }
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
        /// The toolkit generates a DownloadInvoiceCommand from this method.
        /// </summary>
        [RelayCommand]
        private async Task DownloadInvoice()
        {
            IsBusy = true;
            try
            {
                // Uses its own HttpClient instead of ApiRequestHandler, sending a JSON Accept
                // header and a bearer token when one is stored.
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    if (!string.IsNullOrWhiteSpace(UserSettings.AccessToken))
                        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + UserSettings.AccessToken);
                    // Trailing slashes are trimmed from the base address before the endpoint path
                    // is appended.
                    string url = $"{Settings.Default.BaseAddress.TrimEnd('/')}{RestaurantEndPoint.GetDownloadInvoicePdfEndPoint(_invoiceId)}";
                    HttpResponseMessage response = await httpClient.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        var contentHeaders = response.Content.Headers;

                        // Stays empty when there is no Content-Disposition header, so the save
                        // dialog opens with no suggested name.
                        string fileName = "";
                        if (contentHeaders.TryGetValues("Content-Disposition", out var contentDisposition))
                        {
                            var newName = contentHeaders.ContentDisposition.FileName;
                            // Drops the first and last character to remove the quotes, e.g.
                            // "INV-12.pdf" in quotes becomes INV-12.pdf; the header is only
                            // checked for existence, and its value comes from ContentDisposition.
                            fileName = newName.Substring(1, newName.Length - 1 - 1);
                        }

                        var sfd = new System.Windows.Forms.SaveFileDialog()
                        {
                            FileName = fileName
                        };

                        // If the dialog is cancelled, nothing is written and no notification is
                        // shown.
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // FileMode.Create overwrites any existing file at the chosen path.
                            using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create))
                            {
                                await response.Content.CopyToAsync(fs);
                                App.Notification.Show("File Downloaded Successfully", NotificationType.Success);
                            }
                        }
                    }
                    else
                    {
                        // Any non-success response shows its status code in an alert.
                        UserInterfaceHelpers.Alert("Error", $"{response.StatusCode} error!", "OK", null, "Cancel", null, false, AlertType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other actions, errors here are both logged and shown to the user.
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
