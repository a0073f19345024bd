/*
 * Returns a guest group's id together with its code and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.GuestGroup;

public class GuestGroupResponseApiModel
{
    public long GroupId { get; set; }

    public string Code { get; set; } = null!;

    public string Description { get; set; } = null!;
}
