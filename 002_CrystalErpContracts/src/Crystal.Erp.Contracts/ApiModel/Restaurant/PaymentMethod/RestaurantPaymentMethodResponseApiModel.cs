/*
 * Describes one restaurant payment method by id, code, name and type. It also carries tendered and
 * return amounts as decimals.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.PaymentMethod
{
    public class RestaurantPaymentMethodResponseApiModel
    {
        public long PaymentMethodId { get; set; }
        public string Code { get; set; }
        public decimal TenderedAmount { get; set; }
        public decimal ReturnAmount { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
