/*
 * Holds one customer's due payment: the branch, the discount, the paid, returned and advance
 * amounts, and a payment method id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.CustomerDuePayment;

public class SalesDuePaymentCreateRequestApiModel
{
    public long CustomerId { get; set; }

    public long BranchId { get; set; }

    public decimal Discount { get; set; }

    public decimal PaidAmount { get; set; }
    public long PaymentMethodId { get; set; }

    public decimal ReturnAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
}
