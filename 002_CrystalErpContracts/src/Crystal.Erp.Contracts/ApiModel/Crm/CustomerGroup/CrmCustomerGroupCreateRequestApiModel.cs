/*
 * Fields for creating a customer group. Description may be null, and DueLimit and IsDefault read 0
 * and false when unset.
 */
namespace Crystal.Erp.Contracts.ApiModel.Crm.CustomerGroup;

public class CrmCustomerGroupCreateRequestApiModel
{
    public string Name { get; set; }
    public string? Description { get; set; }
    public decimal DueLimit { get; set; }
    public bool IsDefault { get; set; }
}
