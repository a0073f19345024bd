namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingRoomStatus;

/// <summary>
/// One row of a room's housekeeping view. Branch, room class, room type, room and floor come by
/// name, together with the housekeeping, front-office and reservation statuses.
/// </summary>
public class HouseKeepingRoomStatusResponseApiModel
{
    public long Id { get; set; }
    public string Branch { get; set; }
    public string RoomClass { get; set; }
    public string RoomType { get; set; }
    public string Room { get; set; }
    public string Floor { get; set; }
    public string HouseKeepingStatus { get; set; }
    public string FrontOfficeStatus { get; set; }
    public string ReservationStatus { get; set; }
    /// <summary>
    /// A non-nullable DateTime, so an unset value reads DateTime.MinValue rather than null.
    /// </summary>
    public DateTime LastHouseKeepingOn { get; set; }
    public string LastHouseKeepingBy { get; set; }
}
