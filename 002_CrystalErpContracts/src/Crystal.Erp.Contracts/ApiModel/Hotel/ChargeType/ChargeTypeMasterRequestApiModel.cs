/*
 * Adds an Id to the charge type create fields, pointing to an existing record.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.ChargeType;

public class ChargeTypeMasterRequestApiModel: ChargeTypeCreateRequestApiModel
{
    public long Id { get; set; }

}
