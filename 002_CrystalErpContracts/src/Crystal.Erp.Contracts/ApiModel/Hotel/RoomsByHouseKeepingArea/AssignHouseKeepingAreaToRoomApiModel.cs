/*
 * Links one room to one housekeeping area, both given by id.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomsByHouseKeepingArea
{
    public class AssignHouseKeepingAreaToRoomApiModel
    {
        public long RoomId { get; set; }
        public long HouseKeepingAreaId { get; set; }
    }
}
