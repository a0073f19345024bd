/*
 * Describes a menu group by category id, name, unsigned display position and a photo string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuCategory
{
    public class MenuGroupResponseApiModel
    {
        public long CategoryId { get; set; }
        public string Name { get; set; }
        public ulong Position { get; set; }
        public string Photo { get; set; }
    }
}
