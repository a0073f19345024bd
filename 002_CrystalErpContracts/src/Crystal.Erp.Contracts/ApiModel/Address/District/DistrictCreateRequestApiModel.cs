/*
 * Holds the name and state id sent to create a district; the required keyword forces both to be
 * set when the object is built.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.District;

public class DistrictCreateRequestApiModel
{
    public required string Name { get; set; }
    public required long StateId { get; set; }
}
