/*
 * Returns only a TransactionId for a due payment.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.DuePayment;

public class RestaurantDuePaymentResponseApiModel
{
    public long TransactionId { get; set; }
}
