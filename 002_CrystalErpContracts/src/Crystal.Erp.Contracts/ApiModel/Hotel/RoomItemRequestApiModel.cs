/*
 * Request body that assigns a quantity of one master item to one room.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel;

public class RoomItemRequestApiModel
{
    public long RoomId { get; set; }
    public long RoomItemMasterId { get; set; }
    public decimal Quantity { get; set; }
}
