/*
 * Shapes a printed sales invoice. It holds the order totals, the discount, tendered, return, due
 * and advance amounts, the taxable and non-taxable split, customer details, dates, bill messages
 * and the branch. The item and payment method lists start empty, so readers can loop over them
 * without a null check unless a caller sets them to null.
 */
using System;
using System.Collections.Generic;
using Crystal.Erp.Contracts.ApiModel.Common;

namespace Crystal.Erp.Contracts.ApiModel.Sales.SalesInvoice;

public class SalesInvoiceResponseApiModel
{
    public long InvoiceNo { get; set; }
    public long SalesOrderId { get; set; }
    public long PrintedTime { get; set; }
    public decimal OrderTotal { get; set; }
    public decimal Discount { get; set; }
    public decimal ActualDiscount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal NetPayableAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal DueAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
    public decimal VatAmount { get; set; }
    public long UserId { get; set; }
    /// <summary>
    /// CustomerId is nullable, so an invoice can carry no customer id even though the name and
    /// number fields exist.
    /// </summary>
    public long? CustomerId { get; set; }
    public string CustomerName { get; set; }
    public string CustomerNumber { get; set; }
    public DateTime PrintedDate { get; set; }
    public string AmountInWords { get; set; }
    public DateTime TransactionDate { get; set; }
    /// <summary>
    /// TransactionDateNp is plain text kept beside the DateTime TransactionDate; nothing here
    /// derives one from the other.
    /// </summary>
    public string TransactionDateNp { get; set; }
    public string Status { get; set; }
    public IList<SaleInvoiceResponseItemApiModel> InvoiceItemResponseDto { get; set; } = new List<SaleInvoiceResponseItemApiModel>();
    public IList<SalesInvoicePaymentMethodResponseApiModel> PaymentMethods { get; set; } = new List<SalesInvoicePaymentMethodResponseApiModel>();
    public decimal TaxableAmount { get; set; }
    public decimal NonTaxableAmount { get; set; }
    public string TopBillMessage { get; set; }
    public string BottomBillMessage { get; set; }
    public BranchResponseApiModel Branch { get; set; }
}
