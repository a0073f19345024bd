/*
 * Adds the target Id to the room class create fields.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomClass
{
    public class RoomClassUpdateRequestApiModel:RoomClassCreateRequestApiModel
    {
        public long Id { get; set; }
    }
}
