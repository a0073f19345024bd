/*
 * Single order line: it sets Amount to Rate times Quantity whenever the constructor or a quantity
 * change runs, gives each new instance its own MenuItemGuid, and derives display colours from
 * whether the line is saved and how long ago OrderCreatedOn was. TextColor and BackgroundColor
 * read the clock on every get, so their result changes over time without any setter call.
 * GetStandardTime supplies the minute limit that both of them use.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class OrderCreateRequestItemApiModel
    {
        public const string BackgroundColorUnsaved = "#ffffff";
        public const string BackgroundColorSynced = "#28a745";
        public const string BackgroundColorOverdue = "#dc3545";

        public const string TextColorUnsaved = "#212529";
        public const string TextColorSynced = "#ffffff";
        public const string TextColorOverdue = "#ffffff";

        public const string StatusReceived = "RECEIVED";
        public const string StatusCompleted = "COMPLETED";
        public const string StatusCancelled = "CANCELLED";
        public const string StatusDelivered = "DELIVERED";
        public const string StatusPendingApproval = "PENDINGAPPROVAL";

        /// <summary>
        /// Leaves Amount at 0 and Rate unset, so a caller that fills in fields afterwards must set
        /// Amount itself; Status starts as RECEIVED.
        /// </summary>
        public OrderCreateRequestItemApiModel()
        {
            this.MenuItemGuid = Guid.NewGuid().ToString();
            this.Status = StatusReceived;
            this.OrderCreatedOn = DateTime.Now;
        }


        /// <summary>
        /// Example: rate 150 and quantity 2 give Amount 300; remarks defaults to null.
        /// </summary>
        public OrderCreateRequestItemApiModel(string menuItemName, long menuItemId, decimal rate, int quantity, long orderItemTakenByUserId,string remarks = null)
        {
            this.MenuItemName = menuItemName;
            this.MenuItemId = menuItemId;
            this.Rate = rate;
            this.Quantity = quantity;
            this.MenuItemGuid = Guid.NewGuid().ToString();
            this.Status = StatusReceived;
            this.CalculateAmount(rate, quantity);
            this.OrderCreatedOn = DateTime.Now;
            this.OrderItemTakenByUserId = orderItemTakenByUserId;
            this.Remarks = remarks;
        }

        public long OrderItemId { get; set; }
        public int Quantity { get; set; }
        public string OrderItemTakenByUserName { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// Only the constructor and the quantity methods recompute it; setting Quantity or Rate
        /// directly leaves Amount unchanged.
        /// </summary>
        public decimal Amount { get; set; }
        public long MenuItemId { get; set; }
        public long BranchMenuItemId { get; set; }
        public string DeliveryType { get; set; }
        public string DeliveredByUserName { get; set; }
        public long DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public long MenuItemCourseId { get; set; }
        public long? MenuItemCoursePosition { get; set; }
        public long OrderItemTakenByUserId { get; set; }
        public string MenuItemCourseName { get; set; }
        /// <summary>
        /// A fresh Guid string per instance, so the order's merge in AddOrderItem only happens when
        /// a caller sends an item that carries an existing guid.
        /// </summary>
        public string MenuItemGuid { get; set; }
        public bool Splitted { get; set; }
        public string MenuItemName { get; set; }
        public string Status { get; set; }
        public string Remarks { get; set; }
        public System.DateTime OrderCreatedOn { get; set; }
        public DateTime? OrderCancelledOn { get; set; }
        public System.DateTime? ClientSideOrderCreatedOn { get; set; }
        public string CancelledByUserName { get; set; }
        public long CancelledByUserId { get; set; }
        public long ReceivedByUserId { get; set; }
        public string ReceiverName { get; set; }
        public bool OrderReadyStatus { get; set; }
        public bool IsTransferedItem { get; set; }
        public bool IsKotPrinted { get; set; }
        public bool IsCancelKotPrinted { get; set; }
        public bool IsComplementary { get; set; }
        public DateTime? OrderReadyOn { get; set; }
        public long BatchNo { get; set; }
        public string CancellationAuthorizeKey { get; set; }
        public long? CancellationAuthorizedByUserId { get; set; }
        public string DeliveryStatus { get; set; }
        public DateTime? DeliveredOn { get; set; }
        public long? DeliveredByUserId { get; set; }

        /// <summary>
        /// An unsaved line (OrderItemId 0) gets the unsaved colour whatever its age; a saved line
        /// turns overdue once more than 15 minutes have passed since OrderCreatedOn. Example: a
        /// saved line created 16 minutes ago gives the overdue colour, while at exactly 15 minutes
        /// the strict comparison still gives the synced colour.
        /// </summary>
        public string TextColor
        {
            get
            {
                TimeSpan diff = DateTime.Now - this.OrderCreatedOn;
                if (OrderItemId == 0)
                {
                    return TextColorUnsaved;
                }

                if (diff.TotalMinutes > GetStandardTime())
                {
                    return TextColorOverdue;
                }
                else
                {
                    return TextColorSynced;
                }
            }
            // The empty setter ignores assigned values; the getter recomputes on each read.
            private set { }
        }

        /// <summary>
        /// Same decision order as TextColor, but returns the background constants.
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                TimeSpan diff = System.DateTime.Now - this.OrderCreatedOn;
                if (OrderItemId == 0)
                {
                    return BackgroundColorUnsaved;
                }

                if (diff.TotalMinutes > GetStandardTime())
                {
                    return BackgroundColorOverdue;
                }
                else
                {
                    return BackgroundColorSynced;
                }
            }
            private set { }
        }

        public bool IsReceived()
        {
            return this.Status == StatusReceived;
        }

        /// <summary>
        /// Only Status changes; Amount is kept so the owning order can subtract it from its total.
        /// </summary>
        public void MarkAsCancelled()
        {
            this.Status = StatusCancelled;
        }
        /// <summary>
        /// Recomputes Amount from the current Rate: rate 150 and quantity 2, increased by 1, give
        /// quantity 3 and Amount 450. The owning order's OrderTotal is not touched.
        /// </summary>
        public void IncreaseQuantity(int quantity)
        {
            this.Quantity = this.Quantity + quantity;
            this.CalculateAmount(this.Rate, this.Quantity);
        }
        /// <summary>
        /// No lower bound is applied: quantity 2 decreased by 3 gives -1, and Amount becomes minus
        /// Rate.
        /// </summary>
        public void DecreaseQuantity(int quantity)
        {
            this.Quantity = this.Quantity - quantity;
            this.CalculateAmount(this.Rate, this.Quantity);   
        }
        private void CalculateAmount(decimal rate, int quantity)
        {
            this.Amount = rate * quantity;
        }
        /// <summary>
        /// Fixed at 15 minutes; TextColor and BackgroundColor compare the elapsed TotalMinutes
        /// against it.
        /// </summary>
        public int GetStandardTime()
        {
            return 15;
        }
    }
}
