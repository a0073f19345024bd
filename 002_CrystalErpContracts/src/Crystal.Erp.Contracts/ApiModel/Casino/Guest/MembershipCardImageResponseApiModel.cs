/*
 * Pair of front and back image paths for a membership card, both null until assigned.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.Guest;

public class MembershipCardImageResponseApiModel
{
    public string FrontImage { get; set; } = null!;
    public string BackImage { get; set; } = null!;
}
