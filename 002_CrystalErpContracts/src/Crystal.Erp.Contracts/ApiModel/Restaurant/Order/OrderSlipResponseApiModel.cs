/*
 * Data for printing an order slip: company header, order number and table, bill figures, user,
 * dates and line items. BillAmount, DiscountAmount and TotalAmount are independent settable
 * values, and nothing here computes one from the others, so whoever fills the slip must keep them
 * consistent. Items starts as an empty list.
 */
using System;
using System.Collections.Generic;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class OrderSlipResponseApiModel
{
    // Company Info
    public string CompanyName { get; set; }
    public string CompanyAddress { get; set; }
    public string PhoneNumber { get; set; } // Phone No
    public string PanNumber { get; set; }   // PAN No

    // Order Info
    public long OrderNo { get; set; }
    public string TableName { get; set; }

    // Bill info
    public decimal BillAmount { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal TotalAmount { get; set; }

    // User info
    public string UserName { get; set; }

    // Dates
    public DateTime OrderStartedOn { get; set; }
    public DateTime PrintedOn { get; set; }

    // Items
    public List<OrderSlipItemResponseApiModel> Items { get; set; } = new();
}
