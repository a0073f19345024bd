/*
 * Groups one restaurant area, its branch and the list of sections inside it, as shaped by the API
 * models.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection;
using System.Collections.Generic;

namespace crystal.erp.desktop.Modules.Restaurant.Helpers
{
    class RestaurantAreaSectionModel
    {
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public long BranchId { get; set; }
        public List<RestaurantSectionResponseApiModel> Section { get; set; }
    }
}
