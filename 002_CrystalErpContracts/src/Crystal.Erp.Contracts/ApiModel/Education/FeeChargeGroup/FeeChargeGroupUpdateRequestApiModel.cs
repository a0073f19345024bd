/*
 * The update carries Id, Name and Code, and has no SchoolId, unlike the create request.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.FeeChargeGroup;

public class FeeChargeGroupUpdateRequestApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
}
