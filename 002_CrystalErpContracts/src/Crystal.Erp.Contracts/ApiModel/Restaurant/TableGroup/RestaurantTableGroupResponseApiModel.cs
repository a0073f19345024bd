using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.TableGroup
{
    /// <summary>
    /// Tables has no initialiser, so it stays null unless the payload or the caller sets it.
    /// </summary>
    public class RestaurantTableGroupResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public List<Table.RestaurantTableResponseApiModel> Tables { get; set; }
    }
}
