/*
 * Request to move an order from one table to another, with an optional list of menu items to move.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant
{
    public class OrderTransferRequestApiModel
    {
        public long SourceTableId { get; set; }
        public long SourceOrderId { get; set; }
        public long DestinationTableId { get; set; }
        public long? BranchId { get; set; }
        /// <summary>
        /// Nullable, so a request may leave out the item list.
        /// </summary>
        public IList<MenuItemTransferRequestApiModel>? MenuItems { get; set; }
    }
}
