/*
 * Response body for a room service category: its key, name and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel;

public class RoomServiceCategoryResponseApiModel
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
}
