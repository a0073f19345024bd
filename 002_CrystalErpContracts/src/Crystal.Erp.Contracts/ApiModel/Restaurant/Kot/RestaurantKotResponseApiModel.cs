/*
 * Describes one Kot with its items, table and section, print and cancel-print flags with their
 * times, and, for each tracked action, a user id paired with a display name.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Kot
{
    public class RestaurantKotResponseApiModel
    {
        public long KotId { get; set; }
        public long KotNo { get; set; }
        public long OrderId { get; set; }
        /// <summary>
        /// Nullable, so a Kot may have no parent Kot.
        /// </summary>
        public long? ParentKotId { get; set; }
        public string DeliveryType { get; set; }
        /// <summary>
        /// The collection expression starts an empty list, so OrderItems is not null on a new
        /// instance.
        /// </summary>
        public IList<RestaurantKotItemResponseApiModel> OrderItems { get; set; } = [];
        public string Section { get; set; }
        public string TableName { get; set; }
        /// <summary>
        /// Each printed flag and its nullable time are separate properties, set independently of
        /// each other.
        /// </summary>
        public bool IsKotPrinted {  get; set; }
        public DateTime? KotPrintedOn { get; set; }
        public bool IsCancelKotPrinted {  get; set; }
        public DateTime? CancelKotPrintedOn { get; set; }
        public string Status { get; set; }
        public string EnteredBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string TakenBy { get; set; }

        public string OrderItemMarkedAsKotPrintedByUser { get; set; }
        public string OrderItemMarkedAsCancelKotPrintedByUser {  get; set; }
        public long RestaurantSectionId { get; set; }
        public long OrderTakenByUserId { get; set; }
        public long EnteredByUserId { get; set; }
        /// <summary>
        /// The marked-by ids are nullable and their names are plain strings, so either half of a
        /// pair may be missing.
        /// </summary>
        public long? OrderItemMarkedAsKotPrintedByUserId { get; set; }
        public long? OrderItemMarkedAsCancelKotPrintedByUserId { get; set; }
        public long? KotMarkedAsPreparationStartedByUserId { get; set; }
        public string? KotMarkedAsPreparationStartedByUser { get; set; }
        public long? KotMarkedAsReadyByUserId { get; set; }
        public string? KotMarkedAsReadyByUser { get; set; }
        public long? KotMarkedAsCancelledByUserId { get; set; }
        public string? KotMarkedAsCancelledByUser { get; set; }
    }
}
