/*
 * Returns a casino user's numeric identifier together with a display name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino;

public class CasinoUserResponseApiModel
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;
}
