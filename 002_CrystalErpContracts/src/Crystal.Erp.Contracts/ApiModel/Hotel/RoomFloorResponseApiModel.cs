/*
 * Carries a room floor's id, name and status text as settable properties.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel
{
    public class RoomFloorResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
    }
}
