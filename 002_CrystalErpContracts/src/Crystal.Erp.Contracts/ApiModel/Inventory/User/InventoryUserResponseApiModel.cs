/*
 * Carries an inventory user's numeric identifier and name as settable data.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.User
{
    public class InventoryUserResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
