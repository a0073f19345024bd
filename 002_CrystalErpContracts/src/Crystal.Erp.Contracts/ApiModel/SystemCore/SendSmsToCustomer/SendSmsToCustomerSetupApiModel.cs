/*
 * Holds a single Status string for the SMS-to-customer setting.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SendSmsToCustomer
{
    public class SendSmsToCustomerSetupApiModel
    {
        public string Status { get; set; }
    }
}
