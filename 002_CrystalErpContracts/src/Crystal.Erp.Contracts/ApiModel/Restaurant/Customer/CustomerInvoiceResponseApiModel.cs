/*
 * Sums up one customer invoice: the branch id and name, the date and invoice number, the price,
 * discount, VAT and amount figures, and what was tendered and what is left due.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class CustomerInvoiceResponseApiModel
{
    public long BranchId { get; set; }
    public string Branch { get; set; }
    /// <summary>
    /// DateOnly holds the date with no time part.
    /// </summary>
    public DateOnly TransactionDate { get; set; }
    public long InvoiceNo { get; set; }
    public decimal MarkedPrice { get; set; }
    public decimal Discount { get; set; }
    public decimal VatAmount { get; set; }
    public decimal Amount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal DueAmount { get; set; }
    public string BusinessType { get; set; }
}
