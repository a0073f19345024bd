/*
 * Collects the split pieces for one order; OrderItemsToSplit starts empty, and
 * AddOrderItemRemarksSplitDto appends one piece per call.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;

public class TableOrderItemSplitRequestApiModel
{
    public long OrderId { get; set; }
    public IList<OrderItemRemarksSplitRequestApiModel> OrderItemsToSplit { get; set; } = [];

    /// <summary>
    /// Quantity arrives as a long and widens to decimal, so 2 becomes 2m and no fraction can be
    /// passed here.
    /// </summary>
    public void AddOrderItemRemarksSplitDto(long quantity, string itemGuid, string remarks)
    {
        OrderItemsToSplit.Add(new OrderItemRemarksSplitRequestApiModel(quantity, itemGuid, remarks));
    }
}
