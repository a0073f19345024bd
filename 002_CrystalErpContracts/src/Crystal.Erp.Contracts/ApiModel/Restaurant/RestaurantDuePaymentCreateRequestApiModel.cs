/*
 * Request to record a due payment for a customer: discount, return and advance amounts, branch and
 * remarks, plus one PaymentMethodItemApiModel per payment method with the amount paid through it.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class RestaurantDuePaymentCreateRequestApiModel
    {
        public long CustomerId { get; set; }
        public decimal Discount { get; set; }
        public decimal ReturnAmount { get; set; }    
        public decimal AdvanceAmount { get; set; }
        public long BranchId { get; set; }
        public List<PaymentMethodItemApiModel> PaymentMethodItems { get; set; }
        public string Remarks { get; set; }
    }
    public class PaymentMethodItemApiModel
    {
        public long PaymentMethodId { get; set; }
        public decimal PaidAmount { get; set; }
    }
}
