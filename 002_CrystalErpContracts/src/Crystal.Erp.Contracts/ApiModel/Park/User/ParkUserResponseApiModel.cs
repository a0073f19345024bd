/*
 * Minimal response pairing a user's numeric Id with a name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Park.User
{
    public class ParkUserResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
