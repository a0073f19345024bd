/*
 * Returns the id and name of a CRM customer, a minimal customer result.
 */
namespace Crystal.Erp.Contracts.ApiModel.Crm.Customer
{
    public class CrmCustomerResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
