/*
 * Response carrying only the id of an SMS record.
 */
namespace Crystal.Erp.Contracts.ApiModel.SendSmsToCustomer
{
    public class SendSmsToCustomerResponseApiModel
    {
        public long Id { get; set; }
    }
}
