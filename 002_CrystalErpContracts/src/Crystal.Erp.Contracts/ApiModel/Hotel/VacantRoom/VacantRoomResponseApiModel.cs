/*
 * Response row for one vacant room, made only of display strings with no keys.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.VacantRoom;

public class VacantRoomResponseApiModel
{
    public string? RoomName { get; set; }
    public string? RoomClass { get; set; }
    public string? RoomType { get; set; }
    public string? Branch { get; set; }
    /// <summary>
    /// HouseKeepingStatus is passed through as text, not as a fixed set of values.
    /// </summary>
    public string? HouseKeepingStatus { get; set; }
}
