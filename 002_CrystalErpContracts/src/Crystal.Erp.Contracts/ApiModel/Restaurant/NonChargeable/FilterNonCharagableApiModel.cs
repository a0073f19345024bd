/*
 * Filters non-chargeable requests by branch, table and status; both ids are non-nullable, so each
 * defaults to 0.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class FilterNonCharagableApiModel
{
    public long BranchId { get; set; }
    public long TableId { get; set; }
    public string Status { get; set; }
}
