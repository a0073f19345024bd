/*
 * Update body for a local body: its id plus a required name and district id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.LocalBody;

public class LocalBodyUpdateRequestApiModel
{
    public long LocalBodyId { get; set; }
    public required string Name { get; set; }
    public required long DistrictId { get; set; }
}
