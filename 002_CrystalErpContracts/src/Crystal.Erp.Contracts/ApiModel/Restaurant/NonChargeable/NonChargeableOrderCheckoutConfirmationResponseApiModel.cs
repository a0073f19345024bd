/*
 * Reports, for a branch id, whether a confirmation should be shown.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class NonChargeableOrderCheckoutConfirmationResponseApiModel
{
    public long BranchId { get; set; }
    public bool ShouldShowConfirmation { get; set; }
}
