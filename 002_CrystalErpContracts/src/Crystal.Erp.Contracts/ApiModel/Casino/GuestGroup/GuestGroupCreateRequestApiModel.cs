/*
 * Holds the code and description sent to create a guest group, both null until assigned.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.GuestGroup;

public class GuestGroupCreateRequestApiModel
{
    public string Code { get; set; } = null!;

    public string Description { get; set; } = null!;
}
