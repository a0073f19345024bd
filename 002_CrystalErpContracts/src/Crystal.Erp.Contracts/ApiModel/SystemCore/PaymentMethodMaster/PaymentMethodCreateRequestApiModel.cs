/*
 * Holds the name, code and type for creating a payment method. Name and Code may be null, and
 * PaymentMethodType is declared non-nullable.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.PaymentMethodMaster
{
    public class PaymentMethodCreateRequestApiModel
    {
        public string? Name { get; set; }
        public string? Code { get; set; }
        public string PaymentMethodType { get; set; }
    }
}
