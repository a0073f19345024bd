namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

/// <summary>
/// One payment method on an invoice: its code, name and type as strings, and the tendered, returned
/// and paid amounts. Nothing here ties PaidAmount to TenderedAmount minus ReturnAmount.
/// </summary>
public class RestaurantInvoicePaymentMethodItemResponseApiModel
{
    public string Code { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal PaidAmount { get; set; }
    public string Name { get; set; }
    public string PaymentMethodType { get; set; }
}
