/*
 * Two data shapes for a guest statement: a line item with name, price, quantity and amount, and a
 * payment record with method and tendered, returned and refunded sums.
 */
namespace Crystal.Erp.Areas.CustomerPortal.ViewModel;
public class StatementItemsResponseApiModel
{
    public required string ItemName { get; set; }
    public required  decimal Price { get; set; }
    public required decimal Quantity { get; set; }
    public required decimal Amount { get; set; }
}

public class StatementPaymentResponseApiViewModel
{
    public string? PaymentMethod { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal RefundAmount { get; set; }
    
}
