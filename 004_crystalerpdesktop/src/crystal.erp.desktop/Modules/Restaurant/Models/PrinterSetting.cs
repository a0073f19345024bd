/*
 * Groups a restaurant section, an area and a printer name into one plain data record with no
 * behavior of its own.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantArea;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;

namespace crystal.erp.desktop.Modules.Restaurant.Models
{
    public class PrinterSetting
    {
        public RestaurantSectionResponseApiModel RestaurantSection { get; set; }
        public RestaurantAreaResponseApiModel Area { get; set; }
        public string PrinterName { get; set; }
    }
}
