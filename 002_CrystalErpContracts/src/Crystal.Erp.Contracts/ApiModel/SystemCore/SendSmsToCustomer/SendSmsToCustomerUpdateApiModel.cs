/*
 * Carries only a long Id, which identifies one record.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SendSmsToCustomer
{
    public class SendSmsToCustomerUpdateApiModel
    {
        public long Id { get; set; }
    }
}
