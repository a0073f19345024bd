/*
 * Response telling a branch's client whether to show an order-item cancel confirmation.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class OrderItemCancelConfirmationResponseApiModel
    {
        public long BranchId { get; set; }
        public bool ShouldShowConfirmation { get; set; }
    }
}
