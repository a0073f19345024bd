/*
 * SQLite row mapping a restaurant section, area and branch to a printer name, with section and
 * area names kept alongside; the three ids are indexed.
 */
using SQLite;

namespace crystal.erp.desktop.Modules.Restaurant.DbModel
{
    public class RestaurantSectionPrinterDbModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public long RestaurantSectionId { get; set; }

        [Indexed]
        public long AreaId { get; set; }

        [Indexed]
        public long BranchId { get; set; }

        public string SectionName { get; set; }
        public string AreaName { get; set; }
        public string PrinterName { get; set; }
        public bool IsDefault { get; set; }
    }
}
