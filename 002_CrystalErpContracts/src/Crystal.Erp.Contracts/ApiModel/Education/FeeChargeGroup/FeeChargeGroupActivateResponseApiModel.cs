/*
 * Returns only the Id of the fee charge group in an activate result.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.FeeChargeGroup;
public class FeeChargeGroupActivateResponseApiModel
{
    public long Id { get; set; }
}
