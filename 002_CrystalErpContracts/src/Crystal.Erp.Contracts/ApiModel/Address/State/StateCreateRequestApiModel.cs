/*
 * Create body for a state; name, code and country id must be set through the required keyword,
 * while SubDivision may stay null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.State;

public class StateCreateRequestApiModel
{
    public required string Name { get; set; }
    public required string Code { get; set; }
    public string? SubDivision { get; set; }
    public required long CountryId { get; set; }
}
