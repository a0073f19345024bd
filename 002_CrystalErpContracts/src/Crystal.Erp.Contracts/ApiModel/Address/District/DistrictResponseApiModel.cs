/*
 * Returns a district's id and name with its state and country names as strings, each null until
 * assigned despite being non-nullable.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.District;

public class DistrictResponseApiModel
{
    public long DistrictId { get; set; }
    public string DistrictName { get; set; } = null!;
    public string CountryName { get; set; } = null!;
    public string StateName { get; set; } = null!;
}
