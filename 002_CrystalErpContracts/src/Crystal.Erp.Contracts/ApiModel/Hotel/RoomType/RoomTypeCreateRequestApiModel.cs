/*
 * Code and description for a new room type, under the room class given by RoomClassId.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomType
{
    public class RoomTypeCreateRequestApiModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public long RoomClassId { get; set; }
    }
}
