/*
 * Filter for state lookups, holding only a nullable country id that may be left out.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.State;

public class StateFilterRequestApiModel
{
    public long? CountryId { get; set; }
}
