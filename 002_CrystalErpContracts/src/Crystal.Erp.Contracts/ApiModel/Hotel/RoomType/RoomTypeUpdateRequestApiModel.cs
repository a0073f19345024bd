/*
 * Adds the target Id to the room type create fields.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomType
{
    public class RoomTypeUpdateRequestApiModel:RoomTypeCreateRequestApiModel
    {
        public long Id { get; set; }
    }
}
