/*
 * Filter criteria for listing orders. Every member is nullable, so any subset can be sent. The
 * date bounds arrive as strings and are not parsed here.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class OrderFilterRequestApiModel
{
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
    public string? SourceType { get; set; }
}
