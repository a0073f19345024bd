/*
 * Names a menu item by id and gives an int quantity to transfer.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem
{
    public class MenuItemTransferRequestApiModel
    {
        public long MenuItemId { get; set; }
        public int Quantity { get; set; }
    }
}
