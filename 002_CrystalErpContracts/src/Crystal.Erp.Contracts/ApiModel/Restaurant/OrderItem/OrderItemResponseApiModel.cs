/*
 * Describes an order item for display with its batch number, Kot number, optional parent Kot
 * number, menu item, quantity, amount, status, delivery status, preparation time and section.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class OrderItemResponseApiModel
{
    public long BatchNumber { get; set; }
    public long OrderItemId { get; set; }
    /// <summary>
    /// Nullable, unlike KotNo, so an item may have no parent Kot number.
    /// </summary>
    public long? ParentKotNumber { get; set; }
    public long MenuItemId { get; set; }
    public string MenuItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal Amount { get; set; }
    public string Status { get; set; }
    public string DeliveryStatus { get; set; }
    public TimeSpan? StandardPreparationTime { get; set; }
    public DateTime CreatedOn { get; set; }
    public bool IsTransferredItem { get; set; }
    public long KotNo { get; set; }
    public string SectionName { get; set; }
}
