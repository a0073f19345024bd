/*
 * Moves menu items from a source table order to a destination table within one branch; each entry
 * gives a menu item id and quantity.
 */
using System.Collections.Generic;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class TableOrderTransferRequestApiModel
    {
        public long SourceTableId { get; set; }
        public long SourceOrderId { get; set; }
        public long DestinationTableId { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// No initializer, so MenuItems is null unless supplied.
        /// </summary>
        public IList<TableOrderTransferItemRequestApiModel> MenuItems { get; set; }
    }
}
