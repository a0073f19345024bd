/*
 * Due payment record returned to clients, carrying payment ids and date, the customer's name and
 * address, and the discount, paid, return, advance and total amounts.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class RestaurantDuePaymentResponseApiModel

    {
        public long PaymentId { get; set; }
        public long BranchId { get; set; }
        public long PaymentMethodId { get; set; }
        public DateTime PaymentDate { get; set; }
        public string PaymentDateNep { get; set; }
        public long CustomerId { get; set; }
        public decimal Discount { get; set; }
        public decimal PaidAmount { get; set; }
        /// <summary>
        /// Return and advance amounts are nullable, so unlike Discount and PaidAmount they may be
        /// absent.
        /// </summary>
        public decimal? ReturnAmount { get; set; }
        public decimal? AdvanceAmount { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
