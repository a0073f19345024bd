/*
 * Filter for local body lookups; country, state and district ids are all nullable, so any may be
 * omitted.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.LocalBody;

public class LocalBodyFilterRequestApiModel
{
    public long? CountryId { get; set; }
    public long? StateId { get; set; }
    public long? DistrictId { get; set; }
}
