/*
 * Names the fee charge group to deactivate by its Id alone.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.FeeChargeGroup;

public class FeeChargeGroupDeactivateRequestApiModel
{
    public long Id { get; set; }
}
