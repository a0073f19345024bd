/*
 * Lists a menu course by id, code, name, status and description, together with the menu items it
 * groups.
 */
using System.Collections.Generic;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuCourse
{
	public class MenuCourseResponseApiModel
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public string Code { get; set; }
		public string Status { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Has no initializer, so it stays null unless the producer sets it.
		/// </summary>
		public IEnumerable<MenuItemResponseApiModel> MenuItems { get; set; }
	}
}
