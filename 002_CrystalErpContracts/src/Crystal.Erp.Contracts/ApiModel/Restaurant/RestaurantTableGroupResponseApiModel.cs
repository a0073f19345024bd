/*
 * Table group with a display position, name and colour, holding its tables as
 * RestaurantTableResponseApiModel entries.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class RestaurantTableGroupResponseApiModel
    {
        public long Id { get; set; }
        public int Position { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public List<RestaurantTableResponseApiModel> Tables { get; set; }
    }
}
