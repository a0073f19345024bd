/*
 * Update payload carrying only the id of the record to change.
 */
namespace Crystal.Erp.Contracts.ApiModel.SendSmsToCustomer
{
    public class SendSmsToCustomerUpdateApiModel
    {
        public long Id { get; set; }
    }
}
