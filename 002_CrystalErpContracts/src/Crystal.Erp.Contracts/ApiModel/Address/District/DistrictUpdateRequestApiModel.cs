/*
 * Update body for a district: the district id, a name that must be set, and a state id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.District;

public class DistrictUpdateRequestApiModel
{
    public long DistrictId { get; set; }
    public required string Name { get; set; }
    public long StateId { get; set; }
}
