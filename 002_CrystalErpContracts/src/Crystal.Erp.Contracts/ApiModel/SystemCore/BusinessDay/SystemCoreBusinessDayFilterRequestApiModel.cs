/*
 * Filters business days by branch id and business type text.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.BusinessDay;

public class SystemCoreBusinessDayFilterRequestApiModel
{
    public long BranchId { get; set; }
    public string BusinessType { get; set; }
}
