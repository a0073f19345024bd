/*
 * Order as returned to a client, holding header fields and a list of OrderResponseItemApiModel
 * lines, with the same total-keeping logic as OrderCreateRequestApiModel. AddOrderItem and
 * CancelOrderItem shift OrderTotal by each line's Amount, and RecalculateTotalAmount rebuilds it
 * from the lines that are not cancelled. The active and cancelled views are filtered from
 * OrderItems on every read. Status checks compare exactly against the three status constants.
 */
using System;
using System.Collections.Generic;
using System.Linq; 

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class OrderResponseApiModel
    {
        public const string StatusClosed = "CLOSED";
        public const string StatusOpen = "OPEN";
        public const string StatusCancelled = "CANCELLED";

        public const string DeliveryTypeDineIn = "DINE_IN";
        public const string DeliveryTypeTakeaway = "TAKEAWAY";
        public const string DeliveryTypeHomeDelivery = "HOME_DELIVERY";

        public const string SourceTypeInRestaurant = "IN_RESTAURANT";
        public const string SourceTypeOnline = "ONLINE";
        public const string SourceTypePhone = "PHONE";

        /// <summary>
        /// Only this constructor sets Status to OPEN; both constructors stamp
        /// ClientSideOrderStartedOn with local time.
        /// </summary>
        public OrderResponseApiModel(long tableId)
        {
            this.TableId = tableId;
            this.OrderItems = new List<OrderResponseItemApiModel>();
            this.Status = StatusOpen;
            this.ClientSideOrderStartedOn = System.DateTime.Now;
        }

        /// <summary>
        /// With Status null, IsOpen, IsClosed and IsCancelled all return false.
        /// </summary>
        public OrderResponseApiModel()
        {
            this.OrderItems = new List<OrderResponseItemApiModel>();
            this.ClientSideOrderStartedOn = System.DateTime.Now;
        }

        public long TableOrderId { get; set; }
        public long TableId { get; set; }
        public long UserId { get; set; }
        public long CustomerId { get; set; }
        public string? CustomerName { get; set; }
        public string? CustomerNumber { get; set; }
        public System.DateTime OrderStartedOn { get; set; }
        public System.DateTime? ClientSideOrderStartedOn { get; set; }
        public string? NonChargeableCheckoutStatus { get; set; }
        public decimal OrderTotal { get; set; }
        public string Status { get; set; }
        public string SourceType { get; set; }
        public string DeliveryType { get; set; }
        public decimal DeliveryCharge { get; set; }
        public string DeliveryStatus { get; set; }
        public long DeliveryFailureReasonId { get; set; }
        public DateTime? DeliveredOn { get; set; }
        public long? DeliveredByUserId { get; set; }
        public string? NonChargeableAuthorizationKey { get; set; }
        public long BranchId { get; set; }
        public long RestaurantAreaId { get; set; }

        public List<OrderResponseItemApiModel> OrderItems { get; set; }
        public bool IsComplementary { get; set; }
        public RestaurantTableResponseApiModel? TableResponseApiModel { get; set; }
        /// <summary>
        /// Each line's Status is compared with this class's CANCELLED constant, so a line's status
        /// value must use the same spelling to be filtered; the result is a new list each time.
        /// </summary>
        public List<OrderResponseItemApiModel> CancelledOrderItems
        {
            get
            {
                if(!OrderItems.Any())
                {
                    return new();
                }
                else
                {
                    return OrderItems.Where(x=> x.Status == StatusCancelled).ToList();
                }
            }

            protected set { }
        }
        /// <summary>
        /// Everything that is not cancelled, including lines with a null Status.
        /// </summary>
        public List<OrderResponseItemApiModel> ActiveOrderItems
        {
            get
            {
                if (!OrderItems.Any())
                {
                    return new();
                }
                else
                {
                    return OrderItems.Where(x => x.Status != StatusCancelled).ToList();
                }
            }

            protected set { }
        }
        /// <summary>
        /// An unsaved (OrderItemId zero or below) last match on MenuItemGuid absorbs the new
        /// quantity and amount; a saved match, or no match at all, appends the model. OrderTotal
        /// grows by the added Amount either way; for example, 500 plus a 120 line gives 620.
        /// </summary>
        public virtual void AddOrderItem(OrderResponseItemApiModel apiModel)
        {
            var orignalItem = OrderItems.LastOrDefault(o => o.MenuItemGuid == apiModel.MenuItemGuid);
            if (orignalItem != null && orignalItem.OrderItemId <= 0)
            {
                orignalItem.Quantity += apiModel.Quantity;
                orignalItem.Amount += apiModel.Amount;
            }
            else
            {
                OrderItems.Add(apiModel);
            }

            OrderTotal += apiModel.Amount;
        }
        /// <summary>
        /// Use this after editing items directly, since direct edits bypass the incremental updates
        /// in AddOrderItem and CancelOrderItem.
        /// </summary>
        public virtual void RecalculateTotalAmount()
        {
            OrderTotal = ActiveOrderItems.Sum(a => a.Amount);
        }
        /// <summary>
        /// Requires a line with the guid: no match throws NullReferenceException at the status
        /// check. An already cancelled line throws before OrderTotal changes, so the total is
        /// reduced at most once per line.
        /// </summary>
        public virtual void CancelOrderItem(string guid)
        {
            var menuItem = OrderItems.LastOrDefault(x => x.MenuItemGuid == guid);
            if (menuItem.Status == StatusCancelled)
            {
                throw new Exception("Order item is already cancelled.");
            }
            menuItem.MarkAsCancelled();
            OrderTotal -= menuItem.Amount;
        }
        /// <summary>
        /// Example: OrderTotal 565 divided by 1.13 is 500; results that are not whole are rounded
        /// to zero decimals, with midpoints going to even.
        /// </summary>
        public virtual decimal GetOrderTotalWithoutVat()
        {
            return Math.Round(OrderTotal / 1.13m, 0);
        }
        public virtual void CancelOrder()
        {
            this.Status = StatusCancelled;
        }

        /// <summary>
        /// Counts lines whose OrderItemId is exactly 0.
        /// </summary>
        public bool HasPendingOrders()
        {
            var pendingOrderItems = this.OrderItems.Where(x => x.OrderItemId == 0).ToList();
            if (pendingOrderItems != null && pendingOrderItems.Count > 0)
            {
                return true;
            }

            return false;
        }

        public bool IsOpen()
        {
            return this.Status == StatusOpen;
        }
        public bool IsCancelled()
        {
            return this.Status == StatusCancelled;
        }
        public bool IsClosed()
        {
            return this.Status == StatusClosed;
        }
    }
}
