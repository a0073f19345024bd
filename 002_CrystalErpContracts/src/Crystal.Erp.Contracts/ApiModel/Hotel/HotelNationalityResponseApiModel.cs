/*
 * Carries a nationality's numeric identifier and its name as plain settable data.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel
{
    public class HotelNationalityResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
