/*
 * Flattens one room listed under a housekeeping area into its room and area ids. Its descriptive
 * fields and both status values are carried as display-ready text.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomsByHouseKeepingArea
{
    public class RoomsByHouseKeepingAreaResponseDto
    {
        public long HouseKeepingAreaId { get; set; }
        public string Branch { get; set; }
        public string RoomClass { get; set; }
        public string RoomType { get; set; }
        public string RoomCode { get; set; }
        public string RoomFloor { get; set; }
        public string HouseKeepingStatus { get; set; }
        public string FrontOfficeStatus { get; set; }
        public string HouseKeepingArea { get; set; }
        public long RoomId { get; set; }

    }

}
