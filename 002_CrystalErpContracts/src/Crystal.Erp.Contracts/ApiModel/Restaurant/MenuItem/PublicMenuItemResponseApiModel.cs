/*
 * Describes one item on a public menu, carrying both its branch menu item id and menu item id,
 * plus its group id and name repeated on each item.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem
{
	public class PublicMenuItemResponseApiModel
	{
		public long BranchMenuItemId { get; set; }
		public long MenuItemId { get; set; }
		public string Name { get; set; }
		public string Photo { get; set; }
		public decimal Rate { get; set; }
		public long MenuGroupId { get; set; }
		public string MenuGroupName { get; set; }
	}
}
