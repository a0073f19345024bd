/*
 * A guest type as returned, with its id, name and status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.GuestType
{
    public class GuestTypeResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
    }
}
