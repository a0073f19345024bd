/*
 * Carries a single flag, IsCheckout, as the checkout result.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class NonChargeableOrderCheckoutResponseApiModel
{
    public bool IsCheckout { get; set; }
}
