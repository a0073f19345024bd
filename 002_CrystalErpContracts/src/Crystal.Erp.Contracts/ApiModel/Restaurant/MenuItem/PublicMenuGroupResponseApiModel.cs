/*
 * Groups public menu items under one menu group; Items starts as an empty list rather than null.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem
{
	public class PublicMenuGroupResponseApiModel
	{
		public long MenuGroupId { get; set; }
		public string MenuGroupName { get; set; }

		public List<PublicMenuItemResponseApiModel> Items { get; set; } = new();
	}
}
