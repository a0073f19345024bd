/*
 * The opening amount a client sends when starting a hotel shift.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Shift;

public class HotelShiftCreateRequestApiModel
{
    public decimal ShiftStartingAmount { get; set; }
}
