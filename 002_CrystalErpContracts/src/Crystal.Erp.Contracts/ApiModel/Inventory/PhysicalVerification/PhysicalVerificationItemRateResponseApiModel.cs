/*
 * Answer to a rate request, holding a single decimal rate.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification;

public class PhysicalVerificationItemRateResponseApiModel
{
    public decimal Rate { get; set; }
}
