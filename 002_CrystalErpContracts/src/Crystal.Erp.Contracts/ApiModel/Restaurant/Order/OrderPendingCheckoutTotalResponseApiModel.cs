/*
 * Response holding a single decimal total for the order amount still pending checkout.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class OrderPendingCheckoutTotalResponseApiModel
{
    public decimal PendingOrderTotal {  get; set; }  
}
