/*
 * Inherits the class code, colour and description and adds the ClassId that picks the class to
 * update.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.GuestClass;

public class GuestClassResponseUpdateApiModel : GuestClassResponseCreateApiModel
{
    public long ClassId { get; set; }
}
