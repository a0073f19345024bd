/*
 * Holds a single Status string for the email-to-customer setting.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SendEmailToCustomerSetup
{
    public class SendEmailToCustomerSetupRequestApiModel
    {
        public string Status { get; set; }
    }
}
