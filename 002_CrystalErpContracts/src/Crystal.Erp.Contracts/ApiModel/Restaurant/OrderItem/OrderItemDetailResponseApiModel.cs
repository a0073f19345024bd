/*
 * Describes one order item in detail: quantity, rate, amount and status; who entered, took,
 * cancelled or delivered it; its platform and remarks; and a transferred flag.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemDetailResponseApiModel
{
    public long OrderId { get; set; }
    public long OrderItemId { get; set; }
    public string MenuItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
    public string Status { get; set; }
    public string Platform { get; set; }
    /// <summary>
    /// The cancel and delivery times are nullable, while the creation time is non-nullable and so
    /// always holds a value.
    /// </summary>
    public DateTime? OrderItemCancelledOn { get; set; }
    public DateTime OrderItemCreatedOn { get; set; }
    public string EnteredBy { get; set; }
    public string CancelledBy { get; set; }

    public DateTime? DeliveredOn { get; set; }
    public string DeliveryStatus { get; set; }
    public string DeliveredBy { get; set; }
    public string TakenBy { get; set; }
    public string Remarks { get; set; }
    public bool IsTransferredItem { get; set; }
}
