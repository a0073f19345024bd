/*
 * Carries a guest category's numeric identifier and display name as plain settable data.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel
{
    public class GuestCategoryResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
