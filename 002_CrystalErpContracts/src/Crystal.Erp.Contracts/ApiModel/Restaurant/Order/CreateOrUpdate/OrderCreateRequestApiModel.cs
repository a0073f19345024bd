/*
 * Builds a restaurant order request that data annotation attributes can validate. The constructor
 * sets the table, an empty item list and a local creation time. AddOrderItem either appends an
 * item or adds its quantity to an earlier line with the same GUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Crystal.Erp.Contracts.Validators;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order.CreateOrUpdate
{
    public class OrderCreateRequestApiModel
    {
        // TableOrderId to be used on orders update
        public long? TableOrderId { get; set; }
        public long? TableId { get; set; }

        [Required]
        public long TakenByUserId { get; set; }

        public long? CustomerId { get; set; }

        [Required]
        [MinLength(1, ErrorMessage = "At least one order item is required.")]
        public List<OrderCreateRequestItemApiModel> OrderItems { get; set; } = new();

        [Required]
        public DateTime ClientSideOrderCreatedOn { get; set; }
        
        public decimal OrderTotal { get; set; }

        [Required]
        [AllowedValuesList("IN_RESTAURANT", "PHONE", "ONLINE")]
        public string SourceType { get; set; }

        [AllowedValuesList("DINE_IN", "TAKE_AWAY", "HOME_DELIVERY")]
        public string DeliveryType { get; set; }
        
        [Required]
        public long BranchId { get; set; }

        public OrderCreateRequestApiModel(long? tableId = null)
        {
            TableId = tableId;
            OrderItems = new List<OrderCreateRequestItemApiModel>();
            ClientSideOrderCreatedOn = DateTime.Now;
        }

        public void AddOrderItem(OrderCreateRequestItemApiModel apiModel)
        {
            // Takes the last match, so when several lines share a GUID only the most recent one
            // can absorb quantity.
            var existingApiModel = OrderItems.LastOrDefault(o => o.OrderItemGuid == apiModel.OrderItemGuid);

            //Assuming this method is executed when the item has already been updated with offline id
            if (existingApiModel != null && existingApiModel.OrderItemId <= 0)
            {
                existingApiModel.Quantity += apiModel.Quantity;
                return;
            }

            OrderItems.Add(apiModel);
        }
    }
}
