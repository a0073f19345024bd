/*
 * Returns one invoice row for listing. It holds the bill number, fiscal year and bill date as
 * DateOnly and as text. Its amounts run from the base through discount, tax and total to tendered,
 * returned and due, followed by payment method and status strings, business type, customer,
 * entering user and branch.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.Invoice;

public class SystemCoreInvoiceResponseApiModel
{
    public long InvoiceId { get; set; }
    public long BillNo { get; set; }
    public string FiscalYearName { get; set; }
    public DateOnly BillDate { get; set; }
    public string BillDateNep { get; set; }
    public decimal Amount { get; set; }
    public decimal DiscountWithVat { get; set; }
    public decimal TaxableAmount { get; set; }
    public decimal TaxAmount { get; set; }
    public decimal TotalAmount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnedAmount { get; set; }
    public decimal DueAmount { get; set; }
    public string PaymentMethod { get; set; }
    public string Status { get; set; }
    public string BusinessType { get; set; }
    public string CustomerName { get; set; }
    public string EnteredBy { get; set; }
    public string BranchName { get; set; }
}
