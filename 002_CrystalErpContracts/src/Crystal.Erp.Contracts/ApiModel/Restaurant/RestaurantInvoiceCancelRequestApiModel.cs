/*
 * Asks to cancel one invoice, giving a refund type string and a branch id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant;

public class RestaurantInvoiceCancelRequestApiModel
{
    public long InvoiceId { get; set; }
    public string RefundType { get; set; }
    public long BranchId { get; set; }
}
