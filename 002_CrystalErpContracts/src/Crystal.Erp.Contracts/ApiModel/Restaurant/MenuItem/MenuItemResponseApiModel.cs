/*
 * Describes a menu item on a branch menu, with rate, course, section, preparation time and a
 * price-type string that IsDynamicItem tests.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

public class MenuItemResponseApiModel
{
    public long Id { get; set; }
    public long MenuItemId { get; set; }
    public string Name { get; set; }
    public long Position { get; set; }
    public string Photo { get; set; }
    public decimal Rate { get; set; }
    public long MenuCategoryId { get; set; }
    public long MenuItemCourseId { get; set; }
    public string MenuItemCourseName { get; set; }
    public long RestaurantSectionId { get; set; }
    public string ShortDescription { get; set; }
    public string Description { get; set; }
    public string SpiceLevel { get; set; }
    public TimeSpan? StandardPreparationTime { get; set; }
    public bool IsComplementary { get; set; }
    public string PriceType { get; set; }
    /// <summary>
    /// Public static fields shared by every instance; IsDynamicItem reads PriceTypeDynamic each
    /// time it is evaluated.
    /// </summary>
    public static string PriceTypeStatic = "STATICPRICE";
    public static string PriceTypeDynamic = "DYNAMICPRICE";
    /// <summary>
    /// Exact, case-sensitive string equality: DYNAMICPRICE gives true, while STATICPRICE, any other
    /// casing or null gives false.
    /// </summary>
    public bool IsDynamicItem => PriceType == PriceTypeDynamic;
}
