/*
 * Describes one cart line: the menu item and its name, the owning user and branch, rate, quantity,
 * total, time added and a GUID string.
 */
namespace Crystal.Erp.Contracts.ApiModel.RestaurantWebsite
{
    public class CartItemResponseApiModel
    {
        public long Id { get; set; }
        public long BranchMenuItemId { get; set; }
        public string ItemName { get; set; }
        public long UserId { get; set; }
        public long BranchId { get; set; }
        public decimal Rate { get; set; }
        public long Quantity { get; set; }
        /// <summary>
        /// Total is a plain stored value, and no code here derives it from Rate times Quantity.
        /// </summary>
        public decimal Total { get; set; }
        public DateTime AddedOn { get; set; }
        public string ItemGuid { get; set; }
    }
}
