/*
 * One payment method with the amount paid through it, which defaults to zero.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.VendorPayment;

public class PaymentMethodItemApiModel
{
    public long PaymentMethodId { get; set; }
    public decimal PaidAmount { get; set; } = 0;
}
