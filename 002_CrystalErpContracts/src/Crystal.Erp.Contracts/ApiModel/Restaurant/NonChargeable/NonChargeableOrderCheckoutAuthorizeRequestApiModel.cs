/*
 * Asks to authorize a non-chargeable checkout of an order, naming the requesting and authorizing
 * users, an optional branch and a password.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable;

public class NonChargeableOrderCheckoutAuthorizeRequestApiModel
{
    public long OrderId { get; set; }
    public long UserId { get; set; }
    public long AuthorizeByUserId { get; set; }
    public long? BranchId { get; set; }
    public string Password { get; set; }
}
