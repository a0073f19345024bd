/*
 * Request body that identifies a room floor by its key and carries its name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel;

public class RoomFloorRequestApiModel
{
    public long Id { get; set; }
    public string? Name { get; set; }
}
