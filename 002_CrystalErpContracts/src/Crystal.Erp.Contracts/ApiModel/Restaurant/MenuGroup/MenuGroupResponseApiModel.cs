/*
 * Represents a menu group with a display position and photo; Position is unsigned, so it cannot be
 * negative.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuGroup;

public class MenuGroupResponseApiModel
{
    public long MenuGroupId { get; set; }
    public string Name { get; set; }
    public ulong Position { get; set; }
    public string Photo { get; set; }
}
