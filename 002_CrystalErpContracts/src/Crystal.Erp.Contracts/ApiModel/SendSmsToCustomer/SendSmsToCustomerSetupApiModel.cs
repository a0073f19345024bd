/*
 * Setup payload carrying a single status string for customer SMS.
 */
namespace Crystal.Erp.Contracts.ApiModel.SendSmsToCustomer
{
    public class SendSmsToCustomerSetupApiModel
    {
        public string Status { get; set; }
    }
}
