/*
 * Describes a non-chargeable type by id, name and status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeableType;

public class NonChargeableTypeResponseApiModel
{
    public long Id { get; set; }

    public string Name { get; set; }

    public string Status { get; set; }
}
