/*
 * One transaction line in a restaurant customer's statement. It holds dates, amounts, links to an
 * order, invoice and shift, and optional nested payment and order-item details. Most members are
 * virtual, so a subclass can override them.
 */
using System;
using System.Collections.Generic;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomerStatement;

public class RestaurantCustomerStatementResponseApiModel
{
    public virtual long TransactionId { get; set; }
    public virtual System.DateTime TransactionDate { get; set; }
    public virtual System.DateTime PostedDate { get; set; }
    public virtual bool IsOldPayment { get; set; }
    public virtual long? CustomerId { get; set; }
    public virtual long? BranchId { get; set; }
    public virtual string BusinessType { get; set; }

    public virtual string Type { get; set; }
    /// <summary>
    /// TotalAmount, DiscountAmount and Amount are set independently; no relation between them is
    /// computed here.
    /// </summary>
    public virtual decimal TotalAmount { get; set; }
    public virtual decimal DiscountAmount { get; set; }
    public virtual decimal Amount { get; set; }

    public virtual long? OrderId { get; set; }
    public virtual long? InvoiceId { get; set; }
    /// <summary>
    /// Side of the amount, held as a free string.
    /// </summary>
    public virtual string AmountType { get; set; }

    public virtual long? RestaurantOrderShiftId { get; set; }
    public virtual long RestaurantUserId { get; set; }
    /// <summary>
    /// Neither nested list is initialized, so both stay null unless the producer sets them.
    /// </summary>
    public List<InvoicePaymentDetailResponseApiModel> PaymentDetails { get; set; }
    public List<RestaurantCustomersStatementOrderItemResponseApiModel> OrderDetails { get; set; }
}
