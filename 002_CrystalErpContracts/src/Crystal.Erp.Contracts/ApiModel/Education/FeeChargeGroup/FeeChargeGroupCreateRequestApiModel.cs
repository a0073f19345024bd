/*
 * Fields for creating a fee charge group under the school given by SchoolId.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.FeeChargeGroup;

public class FeeChargeGroupCreateRequestApiModel
{
    public string Name { get; set; }
    
    public string Code { get; set; }
    
    public long SchoolId { get; set; }
}
