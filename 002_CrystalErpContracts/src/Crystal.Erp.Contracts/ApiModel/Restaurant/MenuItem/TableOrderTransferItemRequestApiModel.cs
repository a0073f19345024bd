/*
 * One item to move between tables: a menu item id and a decimal quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem
{
    public class TableOrderTransferItemRequestApiModel
    {
        public long MenuItemId { get; set; }
        public decimal Quantity { get; set; }
    }
}
