/*
 * Holds invoice details: company and customer data, the printed count, user and branch, the money
 * totals, the date and amount in words, and lists of payments and items. Both lists start empty,
 * so they are never null unless a caller assigns null.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class RestaurantInvoiceDetailResponseApiModel
{
    public long InvoiceNumber { get; set; }
    public string? CompanyName { get; set; }
    public string? CompanyEmail { get; set; }
    public string? CompanyAddress { get; set; }
    public string? CompanyContactNumber { get; set; }
    /// <summary>
    /// CustomerId is nullable, so the model can hold an invoice with no customer.
    /// </summary>
    public long? CustomerId { get; set; }
    public string? CustomerName { get; set; }
    public long PrintedCount { get; set; }
    public string? UserName { get; set; }
    public string? BranchName { get; set; }
    public decimal TaxableAmount { get; set; }
    public decimal NetPayableAmount { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnedAmount { get; set; }
    public decimal DueAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
    public decimal TotalAmount { get; set; }
    /// <summary>
    /// Only a DateOnly is kept here, with no time part.
    /// </summary>
    public DateOnly TransactionDate { get; set; }
    public string? AmountInWords { get; set; }
    public IList<InvoicePaymentResponseApiModel> PaymentDetails { get; set; } = new List<InvoicePaymentResponseApiModel>();
    public IList<RestaurantInvoiceItemResponseApiModel> InvoiceItems { get; set; } = new List<RestaurantInvoiceItemResponseApiModel>();
}
