/*
 * Chooses the non-chargeable type by id for a checkout request.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class NonChargeableOrderCheckoutRequestApiModel
{
    public long NonChargeableTypeId { get; set; }
}
