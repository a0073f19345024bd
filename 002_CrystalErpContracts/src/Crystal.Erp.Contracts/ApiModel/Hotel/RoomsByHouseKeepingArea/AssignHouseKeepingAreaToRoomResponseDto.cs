/*
 * Records which housekeeping area id is paired with a room id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomsByHouseKeepingArea
{
    public class AssignHouseKeepingAreaToRoomResponseDto
    {
        public long RoomId { get; set; }
        public long HouseKeepingAreaId { get; set; }
    }
}
