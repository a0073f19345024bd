/*
 * Detailed view of one order for API responses. Its items are split four ways: active or
 * cancelled, and the order's own or transferred in. Each group pairs an item list with a list of
 * batch summaries. Every collection starts empty, so an unpopulated group serializes as an empty
 * array rather than null unless a caller assigns null.
 */
using System;
using System.Collections.Generic;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class OrderDetailResponseApiModel
{
    public long OrderId { get; set; }
    public string CustomerName { get; set; }
    public string RestaurantArea { get; set; }
    public string TableName { get; set; }
    public string Status { get; set; }
    public DateTime OrderStartedOn { get; set; }
    /// <summary>
    /// Nullable, so the key may be absent.
    /// </summary>
    public string? NonChargeableAuthorizationKey { get; set; }
    public IList<OrderItemResponseApiModel> ActiveOrderItems { get; set; } = new List<OrderItemResponseApiModel>();
    public List<OrderBatchDetailResponseApiModel> ActiveOrderBatches { get; set; } = new();
    public IList<OrderItemResponseApiModel> ActiveTransferredOrderItems { get; set; } = new List<OrderItemResponseApiModel>();
    public List<OrderBatchDetailResponseApiModel> ActiveTransferredOrderBatches { get; set; } = new();

    public IList<OrderItemResponseApiModel> CancelledOrderItems { get; set; } = new List<OrderItemResponseApiModel>();
    public List<OrderBatchDetailResponseApiModel> CancelledOrderBatches { get; set; } = new();
    public IList<OrderItemResponseApiModel> CancelledTransferredOrderItems { get; set; } = new List<OrderItemResponseApiModel>();
    public List<OrderBatchDetailResponseApiModel> CancelledTransferredOrderBatches { get; set; } = new();
    /// <summary>
    /// A plain settable flag; nothing here derives it from the item lists.
    /// </summary>
    public bool IsPaid { get; set; }
}
