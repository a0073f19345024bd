/*
 * Response data for a table order: header fields, the order items, KOT numbers and records, and
 * totals. CancelledOrderItems and ActiveOrderItems split OrderItems by status into cancelled items
 * and everything else, and both lists are rebuilt on every read. AddOrderItem either merges an
 * incoming item into the last entry that has the same GUID or appends it, and in both cases adds
 * the item's amount to OrderTotal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Kot;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Table;
using Crystal.Erp.Contracts.Enum.Restaurant;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class TableOrderResponseApiModel
    {
        public long TableOrderId { get; set; }
        public long? TableId { get; set; }
        public long TakenByUserId { get; set; }
        public long CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerNumber { get; set; }
        public DateTime OrderStartedOn { get; set; }
        public DateTime ClientSideOrderStartedOn { get; set; }
        public string NonChargeableCheckoutStatus { get; set; }
        public decimal OrderTotal { get; set; }
        public string SourceType { get; set; }
        public string DeliveryType { get; set; }
        public decimal DeliveryCharge { get; set; }
        public string DeliveryStatus { get; set; }
        public long? DeliveryFailureReasonId { get; set; }
        public DateTime? DeliveredOn { get; set; }
        public string Status { get; set; }
        public long? DeliveredByUserId { get; set; }

        public string NonChargeableAuthorizationKey { get; set; }
        public long BranchId { get; set; }
        public long RestaurantAreaId { get; set; }
        /// <summary>
        /// Starts empty, and the computed lists and AddOrderItem read it directly, so it must not
        /// be set to null.
        /// </summary>
        public List<TableOrderItemResponseApiModel> OrderItems { get; set; } = [];
        public bool IsComplementary { get; set; }
        public RestaurantTableResponseApiModel TableResponseApiModel { get; set; }
        public IList<long> KotNumbers { get; set; } = new List<long>();
        public IList<RestaurantKotResponseApiModel> Kot { get; set; } = new List<RestaurantKotResponseApiModel>();

        public List<TableOrderItemResponseApiModel> CancelledOrderItems
        {
            get
            {
                // The Any() check only short-cuts the empty case, because the filter would also
                // give an empty list. Each read builds a new list, so adding to or removing from
                // the result leaves OrderItems unchanged.
                return OrderItems.Any()
                    ? OrderItems.Where(x => x.Status == OrderItemStatusType.StatusCancelled).ToList()
                    : [];
            }
            // The empty setter discards any value assigned, so this property always reflects the
            // current OrderItems.
            protected set { }
        }

        public List<TableOrderItemResponseApiModel> ActiveOrderItems
        {
            get
            {
                // This is the complement of CancelledOrderItems: every item whose Status is not
                // the cancelled value, including items with an unset status.
                return OrderItems.Any()
                    ? OrderItems.Where(x => x.Status != OrderItemStatusType.StatusCancelled).ToList()
                    : [];
            }
            protected set { }
        }

        public virtual void AddOrderItem(TableOrderItemResponseApiModel apiModel)
        {
            //try to fetch the last added item to prevent new entries for same items
            var lastAddedItem = OrderItems.LastOrDefault(o => o.OrderItemGuid == apiModel.OrderItemGuid);
            // A merge happens only when an entry with the same GUID exists and its OrderItemId is
            // zero or less, otherwise the item is appended. Example: the last matching entry has
            // id 0, quantity 2 and amount 20; adding quantity 1 and amount 10 leaves one entry
            // with quantity 3 and amount 30.
            if (lastAddedItem is { OrderItemId: <= 0 })
            {
                lastAddedItem.Quantity += apiModel.Quantity;
                lastAddedItem.Amount += apiModel.Amount;
            }
            else
            {
                OrderItems.Add(apiModel);
            }

            // This runs on both branches, so OrderTotal rises by the item's amount whether the
            // item was merged or appended. The total is not recomputed from OrderItems.
            OrderTotal += apiModel.Amount;
        }

        public string BranchName { get; set; }
        public string TableName { get; set; }
        public decimal CancelledAmount { get; set; }
        public decimal TransferredAmount { get; set; }
        public long? InvoiceId { get; set; }
        public string Platform { get; set; }
        public string ChargeableType { get; set; }
        public long OrderTakenByUserId { get; set; }
    }
}
