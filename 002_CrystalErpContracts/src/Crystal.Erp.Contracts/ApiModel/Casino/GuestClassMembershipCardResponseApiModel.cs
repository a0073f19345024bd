/*
 * Describes a membership card's look as a color plus URLs for its front and back images.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino;

public class GuestClassMembershipCardResponseApiModel
{
    public string Color { get; set; } = null!;
    public string FrontImageUrl { get; set; } = null!;
    public string BackImageUrl { get; set; } = null!;
}
