/*
 * Holds the name and district id sent to create a local body; the required keyword forces both to
 * be set.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.LocalBody;

public class LocalBodyCreateRequestApiModel
{
    public required string Name { get; set; }
    public required long DistrictId { get; set; }
}
