/*
 * Finds one table's area details by downloading the full table list and searching it by table id.
 * Returns null when the request fails, throws, or no table has that id.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Table;
using crystal.erp.desktop.Helpers;

namespace crystal.erp.desktop.Modules.Restaurant.Helpers
{
    public static class TableAreaInfoHelper
    {
        public static async Task<RestaurantTableResponseApiModel?> GetAreaInfo(long tableId)
        {
            try
            {
                var cafeTables = await ApiHelper.ApiClient.GetAsync<List<RestaurantTableResponseApiModel>>("/Restaurant/api/table", null);
                if (!cafeTables.IsSuccess)
                {
                    return null;
                }

                return cafeTables.Result.FirstOrDefault(x => x.TableId == tableId);
            }
            catch
            {
                return null;
            }
        }
    }
}
