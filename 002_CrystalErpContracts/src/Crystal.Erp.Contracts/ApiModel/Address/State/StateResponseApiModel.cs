/*
 * Response shape for a state: its id and name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Address.State;

public class StateResponseApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
}
