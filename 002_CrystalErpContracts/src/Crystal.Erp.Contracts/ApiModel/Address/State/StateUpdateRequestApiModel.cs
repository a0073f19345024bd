/*
 * Same fields as StateCreateRequestApiModel, repeated rather than inherited, plus the StateId of
 * the state to change; SubDivision may stay null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.State;

public class StateUpdateRequestApiModel
{
    public long StateId { get; set; }
    public required string Name { get; set; }
    public required string Code { get; set; }
    public string? SubDivision { get; set; }
    public required long CountryId { get; set; }
}
