/*
 * Carries one restaurant bill back to its caller as plain data: bill and order identifiers, the
 * money amounts, customer, delivery and branch details, bill messages, and two collections of
 * payment methods and invoice lines. It holds no logic, so each amount is read exactly as it was
 * assigned.
 */
using Crystal.Erp.Contracts.ApiModel.Common;
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class InvoiceResponseApiModel
{
    public long BillNo { get; set; }
    public long TableOrderId { get; set; }
    public long PrintedTime { get; set; }
    public decimal OrderTotal { get; set; }
    public long? TableId { get; set; }
    public decimal Discount { get; set; }
    public decimal ActualDiscount { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal NetPayableAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal DueAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
    public decimal DeliveryCharge { get; set; }
    public long? DeliveryAgentId { get; set; }
    public long? DeliveryAreaId { get; set; }
    public long UserId { get; set; }
    public long? CustomerId { get; set; }
    public string? CustomerName { get; set; }
    public string? CustomerNumber { get; set; }
    public DateTime PrintedDate { get; set; }
    public string AmountInWords { get; set; } = null!;
    public DateOnly TransactionDate { get; set; }
    public string? TopBillMessage { get; set; }
    public string? BottomBillMessage { get; set; }
    public BranchListResponseApiModel Branch { get; set; } = null!;
    /// <summary>
    /// Starts as an empty list, so a bill built without payments can be enumerated without a null
    /// check.
    /// </summary>
    public IList<RestaurantInvoiceResponsePaymentMethodItemApiModel> PaymentMethods { get; set; } = new List<RestaurantInvoiceResponsePaymentMethodItemApiModel>();

    /// <summary>
    /// Unlike PaymentMethods, this has no list behind it and is null until assigned, so any
    /// producer must set it before the object is read.
    /// </summary>
    public IList<InvoiceResponseItemApiModel> InvoiceResponseItemApiModels { get; set; } = null!;
}

/// <summary>
/// Each entry records what was tendered, returned and paid through one payment method, identified
/// by its code, name and type.
/// </summary>
public class RestaurantInvoiceResponsePaymentMethodItemApiModel
{
    public string Code { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal PaidAmount { get; set; }
    public string Name { get; set; }
    public string PaymentMethodType { get; set; }
}
