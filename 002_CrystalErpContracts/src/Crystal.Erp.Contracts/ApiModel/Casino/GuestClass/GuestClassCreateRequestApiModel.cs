/*
 * Holds the code, colour and description sent to create a guest class, each null until assigned.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.GuestClass;

public class GuestClassResponseCreateApiModel
{
    public string Code { get; set; } = null!;

    public string Color { get; set; } = null!;

    public string Description { get; set; } = null!;
}
