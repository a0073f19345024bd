namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice
{
    public class RestaurantPaymentMethodResponseApiModel
    {
        public string Code { get; set; }
        public decimal TenderedAmount { get; set; }
        public decimal ReturnAmount { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
