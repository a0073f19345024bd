/*
 * One line of a sales invoice: item name, quantity, rate and amount.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.SalesInvoice;

public class SaleInvoiceResponseItemApiModel
{
    public string ItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
}
