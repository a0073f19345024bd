namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

/// <summary>
/// Amount is supplied by the sender, not computed from Quantity and Rate.
/// </summary>
public class InvoiceResponseItemApiModel
{
    public string OrderItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
}
