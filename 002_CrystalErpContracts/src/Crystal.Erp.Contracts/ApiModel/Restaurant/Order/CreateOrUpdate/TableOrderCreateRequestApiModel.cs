/*
 * Builds a table order request: the constructor seeds an empty item list and the local time, data
 * annotations constrain the fields, and AddOrderItem merges an item into an earlier entry with the
 * same guid while that entry's OrderItemId is zero or below.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order.CreateOrUpdate
{
    public class TableOrderCreateRequestApiModel
    {
        /// <summary>
        /// Runs after the = [] initializer on OrderItems, so that list is replaced by a fresh List
        /// before any AddOrderItem call.
        /// </summary>
        public TableOrderCreateRequestApiModel()
        {
            OrderItems = new List<TableOrderCreateRequestItemApiModel>();
            // DateTime.Now is the machine's local time, set once here; callers may overwrite it.
            ClientSideOrderCreatedOn = DateTime.Now;
        }
        public long? TableOrderId { get; set; }

        public long TableId { get; set; }

        [Required]
        public long TakenByUserId { get; set; }
        public long? CustomerId { get; set; }

        [Required]
        public DateTime ClientSideOrderCreatedOn { get; set; }
        [Required]
        [AllowedValues("InStore", "Phone", "Online")]
        public string SourceType { get; set; }
        [AllowedValues("DineIn", "TakeAway", "HomeDelivery")]
        public string DeliveryType { get; set; }

        [Required]
        [MinLength(1, ErrorMessage = "At least one order item is required.")]
        public List<TableOrderCreateRequestItemApiModel> OrderItems { get; set; } = [];

        [Required]
        public long BranchId { get; set; }

        public void AddOrderItem(TableOrderCreateRequestItemApiModel apiModel)
        {
            //try to fetch the last added item to prevent new entries for same items
            var lastAddedItem = OrderItems.LastOrDefault(o => o.OrderItemGuid == apiModel.OrderItemGuid);
            // Only a match whose OrderItemId is zero or negative is merged, and only the incoming
            // Quantity is used: an existing entry with guid g, id 0 and quantity 2, plus an
            // incoming g with quantity 1, gives one entry of quantity 3. A match with a positive
            // id, or no match, appends the item.
            if (lastAddedItem is { OrderItemId: <= 0 })
            {
                lastAddedItem.Quantity += apiModel.Quantity;
            }
            else
            {
                OrderItems.Add(apiModel);
            }
        }
    }
}
