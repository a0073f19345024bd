/*
 * Gives the printer assigned to each restaurant section and area for the current branch, read from
 * a local table. When that table is empty, or a refresh is asked for, the table is rebuilt from
 * the server's active areas and its sections. Every area and section pair gets one row, with the
 * same default printer name.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantArea;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.Models;

namespace crystal.erp.desktop.Modules.Restaurant.Helpers
{
    public static class RestaurantSectionHelper
    {
        /// <summary>
        /// Both requests must succeed before anything is deleted. If either fails, the local table
        /// keeps its existing rows.
        /// </summary>
        private static async Task GenerateDefaultPrinterSetting()
        {
            Dictionary<string, string> urlParameters = new Dictionary<string, string>();
            urlParameters.Add("status", "ACTIVE");

            var restaurantAreas = await ApiHelper.ApiClient.GetAsync<List<RestaurantAreaResponseApiModel>>("/Restaurant/api/restaurant-area", urlParameters);

            if (!restaurantAreas.IsSuccess)
            {
                return;
            }

            var restaurantSections = await ApiHelper.ApiClient.GetAsync<List<RestaurantSectionResponseApiModel>>("/Restaurant/api/section", null);

            if (!restaurantSections.IsSuccess)
            {
                return;
            }

            // Deleting before inserting means a rebuild replaces all rows, including any printer
            // names stored in them earlier.
            CrystalDatabase.Instance.DeleteTable<RestaurantSectionPrinterDbModel>();

            // Builds the cross product of areas and sections. For example, 2 active areas and 3
            // sections give 6 rows.
            foreach (RestaurantAreaResponseApiModel area in restaurantAreas.Result)
            {
                foreach (RestaurantSectionResponseApiModel section in restaurantSections.Result)
                {
                    RestaurantSectionPrinterDbModel printerDbModel = new()
                    {
                        RestaurantSectionId = section.BusinessSectionId,
                        SectionName = section.Name,
                        AreaId = area.RestaurantAreaId,
                        BranchId = area.BranchId,
                        AreaName = area.Name,
                        PrinterName = "Microsoft Print to PDF",
                    };

                    CrystalDatabase.Instance.InsertData(printerDbModel);
                }
            }
        }

        public static async Task<List<PrinterSetting>> GetRestaurantSectionPrinterSettingsAsync(bool refresh = false)
        {
            List<RestaurantSectionPrinterDbModel> result = CrystalDatabase.Instance.GetData<RestaurantSectionPrinterDbModel>();

            // If the rebuild fails while the table is empty, the re-read is still empty and an
            // empty list is returned.
            if (!result.Any() || refresh)
            {
                await GenerateDefaultPrinterSetting();
                result = CrystalDatabase.Instance.GetData<RestaurantSectionPrinterDbModel>();
            }

            // Rows are filtered by the current branch, whose id is parsed as a long. A branch id
            // that is not numeric throws here.
            result = result.Where(a => a.BranchId == long.Parse(UserSettings.BranchId)).ToList();

            return result.Select(x => new PrinterSetting
            {
                RestaurantSection = new Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection.RestaurantSectionResponseApiModel
                {
                    Name = x.SectionName,
                    BusinessSectionId = x.RestaurantSectionId
                },
                Area = new Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantArea.RestaurantAreaResponseApiModel
                {
                    Name = x.AreaName,
                    RestaurantAreaId = x.AreaId
                },
                PrinterName = x.PrinterName
            }).ToList();
        }
    }
}
