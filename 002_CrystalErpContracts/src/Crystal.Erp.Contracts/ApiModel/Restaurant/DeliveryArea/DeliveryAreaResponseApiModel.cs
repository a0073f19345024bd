/*
 * Returns a delivery area: the same fields as the create request plus its Id and a Status held as
 * a string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.DeliveryArea;

public class DeliveryAreaResponseApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
    public long BranchId { get; set; }
    public decimal DeliveryCharge { get; set; }
    public string Status { get; set; }
    public string? Description { get; set; }
}
