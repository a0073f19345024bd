/*
 * Carries the starting amount for a new hotel shift as a decimal.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Shift
{
    public class HotelShiftCreateApiModel
    {
        public decimal ShiftStartingAmount { get; set; }
    }
}
