/*
 * Adds CustomerId to every create field, naming which customer the update targets.
 */
namespace Crystal.Erp.Contracts.ApiModel.Crm.Customer;

public class CrmCustomerUpdateRequestApiModel : CrmCustomerCreateRequestApiModel
{
    public long CustomerId { get; set; }
}
