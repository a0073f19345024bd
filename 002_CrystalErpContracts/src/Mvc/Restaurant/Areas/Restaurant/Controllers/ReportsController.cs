/*
 * Filter models for report queries on invoices, order shifts, orders and transactions. Most fields
 * are nullable, so filters a client leaves out arrive as null; FilterTransactionApiModel instead
 * uses plain long ids, which default to 0 when omitted. Dates travel as strings and are not parsed
 * here.
 */
using Crystal.Erp.Contracts;
using Crystal.Erp.Contracts.ApiModel.Restaurant;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift;
using System;

namespace Crystal.Erp.Mvc.Restaurant.Areas.Restaurant.Controllers;

public class FilterInvoiceApiModel
{
    public long? BranchId { get; set; }
    public string? BillNo { get; set; }
    public long? CustomerId { get; set; }
    public string? FromDate { get; set; }
    public string? Status { get; set; }
    public string? ToDate { get; set; }    
}

public class FilterOrderShiftApiModel
{
    public string? status { get; set; }
    public string? FromDate { get; set; }
    public string? ToDate { get; set; }
    public long? userId { get; set; }
    public long? BranchId { get; set; }    
}

/// <summary>
/// Order filter with optional status, branch, table, customer, user, chargeable type, delivery type
/// and date range.
/// </summary>
public class FilterOrderApiModel
{
    public int foo { get; set; }
    public string? Status { get; set; }
    public long? BranchId { get; set; }
    public long? NonChargeableTypeId { get; set; }
    public long? TableId { get; set; }
    public long? CustomerId { get; set; }
    public long? UserId { get; set; }
    public string? ChargeableType { get; set; }
    public string? FromDate { get; set; }
    public string? ToDate { get; set; }
    public string? DeliveryType { get; set; }
}

public class FilterTransactionApiModel
{
    public long BranchId { get; set; }
    public long CustomerId { get; set; }
    public string? FromDate { get; set; }
    public string? ToDate { get; set; }
    public string? Type { get; set; }
}
