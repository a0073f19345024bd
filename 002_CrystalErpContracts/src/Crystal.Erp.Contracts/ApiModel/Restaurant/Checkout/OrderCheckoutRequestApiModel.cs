/*
 * Carries a restaurant table order's checkout: paid, returned, advance and discount amounts,
 * delivery details, the customer and a per-method payment breakdown. Each payment method line
 * holds its own tendered, paid and return amounts alongside its code, name, type and status.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout
{
    public class OrderCheckoutRequestApiModel
    {
        public long TableOrderId { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// Every money value here is a non-nullable decimal, so any amount not supplied reads 0.
        /// </summary>
        public decimal PaidAmount { get; set; }
        public decimal ReturnAmount { get; set; }
        public decimal AdvanceAmount { get; set; }
        public decimal DiscountAmount { get; set; }
        /// <summary>
        /// Delivery area and agent ids are non-nullable longs, so they read 0 when not supplied.
        /// </summary>
        public long DeliveryAreaId { get; set; }
        public long DeliveryAgentId { get; set; }
        public decimal DeliveryCharge { get; set; }
        public decimal ActualDiscount { get; set; }
        public string PaymentMethod { get; set; }
        public string DeliveryType { get; set; }
        public CustomerResponseApiModel CustomerResponseApiModel { get; set; }

        /// <summary>
        /// PaymentMethods has no initializer and is null unless set. It sits alongside the single
        /// PaymentMethod string above.
        /// </summary>
        public IList<PaymentMethodResponseApiModel> PaymentMethods { get; set; }
    }
    public class PaymentMethodResponseApiModel
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Status { get; set; }
        public decimal TenderedAmount { get; set; }
        public decimal PaidAmount { get; set; }
        public decimal ReturnAmount { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

    }
}
