/*
 * Returns the email-to-customer setting as a single Status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SendEmailToCustomerSetup
{
    public class SendEmailToCustomerSetupResponseApiModel
    {
        public string Status { get; set; }
    }
}
