/*
 * Inherits the group code and description and adds the GroupId of the group to update.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.GuestGroup;

public class GuestGroupUpdateRequestApiModel : GuestGroupCreateRequestApiModel
{
    public long GroupId { get; set; }
}
