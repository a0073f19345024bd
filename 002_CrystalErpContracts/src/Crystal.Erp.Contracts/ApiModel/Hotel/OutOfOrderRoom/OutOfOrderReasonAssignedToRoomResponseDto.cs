/*
 * Pairs a room id with a list of reason ids, and the list stays null unless it is set.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.OutOfOrderRoom
{
    public class OutOfOrderReasonAssignedToRoomResponseDto
    {
        public long RoomId { get; set; }
        public IList<long> OutOfOrderReasonList { get; set; }
    }
}
