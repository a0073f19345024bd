/*
 * Filter for district lookups; both ids are nullable, so either or both may be left out.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.District;

public class DistrictFilterRequestApiModel
{
    public long? StateId { get; set; }
    public long? CountryId { get; set; }
}
