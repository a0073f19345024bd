/*
 * Describes one order line with its menu item, quantity, rate, delivery type and complimentary
 * flag. Each new instance gets its own GUID string and a local creation time.
 * OrderCreateRequestApiModel.AddOrderItem matches lines on that GUID when merging quantities.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order.CreateOrUpdate
{
    public class OrderCreateRequestItemApiModel
    {
        /// <summary>
        /// Stays null until set, and AddOrderItem merges into a line only when this is zero or
        /// below.
        /// </summary>
        public long? OrderItemId { get; set; }
        [Required]
        public long TakenByUserId { get; set; }
        [Required]
        public decimal Quantity { get; set; }
        [Required]
        public decimal Rate { get; set; }
        [Required]
        public long MenuItemId { get; set; }
        [Required]
        public string DeliveryType { get; set; }
        [Required]
        public string OrderItemGuid { get; set; }
        public string? Remarks { get; set; }
        [Required]
        public DateTime ClientSideOrderCreatedOn { get; set; }

        [Required]
        public bool IsComplementary { get; set; }

        // Status Constants
        public const string StatusReceived = "RECEIVED";
        public const string StatusCompleted = "COMPLETED";
        public const string StatusCancelled = "CANCELLED";
        public const string StatusDelivered = "DELIVERED";
        public const string StatusPendingApproval = "PENDINGAPPROVAL";

        public OrderCreateRequestItemApiModel()
        {
            OrderItemGuid = Guid.NewGuid().ToString();
            ClientSideOrderCreatedOn = DateTime.Now;
        }
    }
}
