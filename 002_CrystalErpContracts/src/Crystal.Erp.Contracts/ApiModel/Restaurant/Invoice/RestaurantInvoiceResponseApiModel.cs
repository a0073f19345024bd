/*
 * Holds a full restaurant invoice: ids, amounts before and after discount and VAT, payment state,
 * customer, dates, bill messages, branch, and nested lists of items, payment methods and Kot
 * numbers. Members marked required (BusinessType, TransactionDate, TransactionDateNp, Status and
 * BranchName) must be set in every object initializer, or the compiler rejects the construction.
 * Branch and the three collections start non-null.
 */
using Crystal.Erp.Contracts.ApiModel.Common;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class RestaurantInvoiceResponseApiModel
{
    public long InvoiceId { get; set; }
    public long InvoiceNo { get; set; }
    public long? TableId { get; set; }
    public required string BusinessType { get; set; }
    public long? OrderId { get; set; }
    public long PrintCount { get; set; }
    public decimal OrderTotal { get; set; }
    public decimal AmountWithVat { get; set; }
    public decimal MarkedPrice { get; set; }
    public decimal GrossAmount { get; set; }
    public decimal DiscountWithVat { get; set; }
    public decimal ActualDiscount { get; set; }
    public decimal VatAmount { get; set; }
    public decimal NetPayableAmount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal DueAmount { get; set; }
    /// <summary>
    /// DueAmount and ActualDueAmount are separate values, as are DiscountWithVat and
    /// ActualDiscount. Nothing in this class derives one from the other.
    /// </summary>
    public decimal ActualDueAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
    public decimal TaxableAmount { get; set; }
    public decimal NonTaxableAmount { get; set; }
    public long UserId { get; set; }
    public long? CustomerId { get; set; }
    public string? CustomerName { get; set; }
    public string? CustomerNumber { get; set; }
    public DateTime PrintedDate { get; set; }
    public string? AmountInWords { get; set; }
    public required DateOnly TransactionDate { get; set; }
    public required string TransactionDateNp { get; set; }
    public required string Status { get; set; }
    public string? TopBillMessage { get; set; }
    public string? BottomBillMessage { get; set; }
    public long BranchId { get; set; }
    public required string BranchName { get; set; }
    public string? FiscalYearName { get; set; }
    public string? UserName { get; set; }
    /// <summary>
    /// Starts as a new BranchResponseApiModel, so reading its members does not meet a null unless a
    /// caller assigns one. BranchId and BranchName are also held at the top level and are not kept
    /// in step with it.
    /// </summary>
    public BranchResponseApiModel Branch { get; set; } = new();

    public IList<RestaurantInvoiceItemResponseApiModel> InvoiceItems { get; set; } =
        new List<RestaurantInvoiceItemResponseApiModel>();

    public IList<RestaurantInvoicePaymentMethodItemResponseApiModel> PaymentMethods { get; set; } =
        new List<RestaurantInvoicePaymentMethodItemResponseApiModel>();

    /// <summary>
    /// KotNumbers is a public field, not a property, so code that reads only properties, such as
    /// reflection through GetProperties, does not see it. It starts as an empty list.
    /// </summary>
    public IList<long> KotNumbers = new List<long>();
}
