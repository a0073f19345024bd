/*
 * Request to authorize an order item cancellation, identifying the item by guid and naming the
 * requesting user, the authorizing user and a password.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class OrderItemCancellationAuthorizeRequestApiModel
    {
        public string OrderItemGuid { get; set; }
        public long UserId { get; set; }
        public long AuthorizeByUserId { get; set; }
        public long? BranchId { get; set; }
        public string Password { get; set; }
    }
}
