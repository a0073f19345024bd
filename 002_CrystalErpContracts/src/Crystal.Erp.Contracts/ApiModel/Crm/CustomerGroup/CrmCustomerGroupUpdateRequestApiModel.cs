/*
 * Inherits every field of CrmCustomerGroupCreateRequestApiModel and adds the CustomerGroupId of
 * the group to update.
 */
namespace Crystal.Erp.Contracts.ApiModel.Crm.CustomerGroup;

public class CrmCustomerGroupUpdateRequestApiModel : CrmCustomerGroupCreateRequestApiModel
{
    public long CustomerGroupId { get; set; }
}
