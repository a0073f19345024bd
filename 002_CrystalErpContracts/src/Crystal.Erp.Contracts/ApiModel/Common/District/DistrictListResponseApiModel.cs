/*
 * Lightweight district list entry holding only the id and name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Common.District;

public class DistrictListResponseApiModel
{
    public long DistrictId { get; set; }

    public string Name { get; set; } = null!;
}
