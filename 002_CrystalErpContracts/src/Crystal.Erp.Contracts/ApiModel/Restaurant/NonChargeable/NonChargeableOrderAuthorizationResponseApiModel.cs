/*
 * Returns an authorization key string for the given order id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class NonChargeableOrderAuthorizationResponseApiModel
{
    public string AuthorizationKey { get; set; }
    public long OrderId { get; set; }
}
