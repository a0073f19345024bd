/*
 * Identifies a room by id and name, with an optional room number.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Room
{
    public class RoomResponseDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string? RoomNumber { get; set; }

    }
}
