/*
 * The fields needed to create a delivery area in a branch with a delivery charge. Only Description
 * is nullable.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.DeliveryArea;

public class DeliveryAreaCreateRequestApiModel
{
    public string Name { get; set; }
    public long BranchId { get; set; }
    public decimal DeliveryCharge { get; set; }
    public string? Description { get; set; }
}
