/*
 * Code and description for a new room class.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.RoomClass
{
    public class RoomClassCreateRequestApiModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
