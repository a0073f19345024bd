/*
 * Per-batch summary of an order, holding batch number, department, and decimal quantity and amount
 * totals.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class OrderBatchDetailResponseApiModel
{
    public long BatchNumber { get; set; }
    public string Department { get; set; }
    /// <summary>
    /// Decimal rather than integer, so fractional quantities can be carried.
    /// </summary>
    public decimal Quantity { get; set; }
    public decimal TotalAmount { get; set; }
}
