/*
 * Code, name and description for a new hotel charge type.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.ChargeType;

public class ChargeTypeCreateRequestApiModel
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }

}
