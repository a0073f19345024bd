/*
 * Builds a sales order request from header amounts, a payment method list and an order item list,
 * and both lists start empty. Callers add lines through AddOrderItem, and each item sets its
 * variant, code, quantity and rate when it is constructed.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Sales.SalesOrder;

public class SalesOrderCreateRequestApiModel
{
    public long CustomerId { get; set; }
    public long UserId { get; set; }
    public long BranchId { get; set; }
    public decimal OrderTotal { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal ActualDiscount { get; set; }

    public IList<SalesOrderCreateRequestPaymentMethodItemApiModel> PaymentMethods { get; set; } =
        new List<SalesOrderCreateRequestPaymentMethodItemApiModel>();

    public IList<SalesOrderCreateRequestItemApiModel> SalesOrderItemDtos { get; set; } =
        new List<SalesOrderCreateRequestItemApiModel>();

    public CustomerResponseApiModel CustomerResponseApiModel { get; set; }

    /// <summary>
    /// Appends without checking for duplicates; if SalesOrderItemDtos was set to null, this call
    /// throws NullReferenceException.
    /// </summary>
    public void AddOrderItem(SalesOrderCreateRequestItemApiModel apiModel)
    {
        SalesOrderItemDtos.Add(apiModel);
    }
}

/// <summary>
/// The primary constructor sets every property except DiscountRate, which stays 0. For example,
/// new(5, "A1", 2, 100m) gets TaxRate 13 from the default parameter.
/// </summary>
public class SalesOrderCreateRequestItemApiModel(
    long productVariantId,
    string code,
    long quantity,
    decimal rate,
    decimal taxRate = 13)
{
    public long ProductVariantId { get; set; } = productVariantId;
    public string Code { get; set; } = code;
    public long Quantity { get; set; } = quantity;
    public decimal Rate { get; set; } = rate;
    public decimal TaxRate { get; set; } = taxRate;
    public long DiscountRate { get; set; }
}

public class SalesOrderCreateRequestPaymentMethodItemApiModel
{
    public string Code { get; set; }
    public decimal TenderedAmount { get; set; }
    public decimal ReturnAmount { get; set; }
    public string Type { get; set; }
}
