/*
 * A customer group as returned: the create fields plus its CustomerGroupId key.
 */
namespace Crystal.Erp.Contracts.ApiModel.Crm.CustomerGroup;

public class CrmCustomerGroupResponseApiModel
{
    public long CustomerGroupId { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
    public decimal DueLimit { get; set; }
    public bool IsDefault { get; set; }
}
