/*
 * Lists one order item cancellation request by id, with item, table, requesting user and reason as
 * display strings; RequestedOn is a TimeOnly, so it holds no date.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation;

public class OrderItemCancellationRequestApiResponseModel
{
    public long OrderItemCancellationRequestId { get; set; }
    public string OrderItem { get; set; }
    public string TableName { get; set; }
    public string Status { get; set; }
    public string RequestedByUser { get; set; }
    public string CancellationReason { get; set; }
    public TimeOnly RequestedOn { get; set; }
}
