/*
 * Describes one item of a table order together with display values derived from it. The item's
 * colours come from its saved state and from how long ago OrderCreatedOn was, measured against a
 * fixed 15-minute threshold. The elapsed-time text is measured from ClientSideOrderCreatedOn
 * instead. Changing the quantity recomputes Amount from Rate. The derived properties have setters
 * with empty bodies, so any value assigned to them is discarded and the getter recomputes it.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class TableOrderResponseItemApiModel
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

        public long OrderItemId { get; set; }
        public decimal Quantity { get; set; }
        public long TakenByUserId { get; set; }
        public string TakenByUserName { get; set; } = null!;
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public long MenuItemId { get; set; }
        public long BranchMenuItemId { get; set; }

        public string? OrderItemGuid { get; set; }

        public string MenuItemName { get; set; } = null!;
        public string Status { get; set; } = null!;
        public string? Remarks { get; set; }
        public DateTime OrderCreatedOn { get; set; }
        public DateTime? OrderCancelledOn { get; set; }
        public DateTime ClientSideOrderCreatedOn { get; set; }
        public string? CancelledByUserName { get; set; }
        public long? CancelledByUserId { get; set; }
        public long EnteredByUserId { get; set; }
        public string? EnteredByUserName { get; set; }
        public bool IsTransferredItem { get; set; }
        public bool IsKotPrinted { get; set; }
        public bool IsCancelKotPrinted { get; set; }
        public bool IsComplementary { get; set; }
        public DateTime? OrderReadyOn { get; set; }
        public long KotNo { get; set; }
        public string DeliveryType { get; set; } = null!;
        public string? DeliveredByUserName { get; set; }
        public string? CancellationAuthorizeKey { get; set; }
        public long? CancellationAuthorizedByUserId { get; set; }
        public long RestaurantSectionId { get; set; }
        public string RestaurantSectionName { get; set; } = null!;

        public long MenuItemCourseId { get; set; }
        public long? MenuItemCoursePosition { get; set; }
        public string? MenuItemCourseName { get; set; }

        public string DeliveryStatus { get; set; } = null!;
        public DateTime? DeliveredOn { get; set; }
        public long? DeliveredByUserId { get; set; }



        /// <summary>
        /// Recomputed on each read from the current clock, so two reads a minute apart can return
        /// different text.
        /// </summary>
        public string? ElapsedTime
        {
            get
            {
                return GetElapsedTime();
            }
            protected set
            {
            }
        }

        /// <summary>
        /// OrderItemId 0 is tested first, so an unsaved item keeps the unsaved colour however old
        /// it is; a saved item created 20 minutes ago gives 20 &gt; 15 and turns overdue, while
        /// exactly 15 minutes stays synced.
        /// </summary>
        public string TextColor
        {
            get
            {
                // DateTime.Now is local time, so OrderCreatedOn must be in local time too for the
                // minute count to be meaningful.
                var timeDifference = DateTime.Now - OrderCreatedOn;
                if (OrderItemId == 0)
                {
                    return TextColorUnsaved;
                }
                if (timeDifference.TotalMinutes > GetStandardTime())
                {
                    return TextColorOverdue;
                }
                return TextColorSynced;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Uses the same order of checks and threshold as TextColor, so the two colours always
        /// switch together; keep them in step when changing either.
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                var timeDifference = DateTime.Now - OrderCreatedOn;
                if (OrderItemId == 0)
                {
                    return BackgroundColorUnsaved;
                }
                if (timeDifference.TotalMinutes > GetStandardTime())
                {
                    return BackgroundColorOverdue;
                }
                return BackgroundColorSynced;
            }
            private set
            {
            }
        }

        public bool IsReceived()
        {
            return Status == StatusReceived;
        }

        public void MarkAsCancelled()
        {
            Status = StatusCancelled;
        }

        /// <summary>
        /// Adds to the current quantity and then recomputes the amount from it, e.g. Rate 120 with
        /// quantity 2 increased by 1 gives 3 and Amount 360.
        /// </summary>
        public void IncreaseQuantity(int quantity)
        {
            Quantity += quantity;
            CalculateAmount(Rate, Quantity);
        }

        /// <summary>
        /// No lower bound is applied, so the quantity can reach zero or go negative, and Amount
        /// follows it.
        /// </summary>
        public void DecreaseQuantity(int quantity)
        {
            Quantity -= quantity;
            CalculateAmount(Rate, Quantity);
        }

        private void CalculateAmount(decimal rate, decimal quantity)
        {
            Amount = rate * quantity;
        }

        /// <summary>
        /// Gives the threshold in minutes that both colour getters use to decide when an item
        /// counts as overdue.
        /// </summary>
        public int GetStandardTime()
        {
            return 15;
        }

        /// <summary>
        /// Chooses one bucket by total span and prints only that unit: 45 minutes gives "45 min
        /// ago", 2 h 50 min gives "2 hrs ago", and 30 hours gives "1 day ago". A span under one
        /// minute, including a creation time in the future, gives "a min ago". Trim removes the
        /// leading space that the first bucket adds.
        /// </summary>
        public string GetElapsedTime()
        {
            var timeDifference = DateTime.Now - ClientSideOrderCreatedOn;
            string time = "";

            if (timeDifference.TotalMinutes < 1)
            {
                time += " a min";
            }
            else if (timeDifference.TotalMinutes >= 1 && timeDifference.TotalMinutes < 60)
            {
                time += timeDifference.Minutes + " min";

            }
            else if (timeDifference.TotalHours >= 1 && timeDifference.TotalHours < 24)
            {
                time += timeDifference.Hours + " hrs";

            }
            else if (timeDifference.TotalDays >= 0)
            {
                // This branch is reached only at 24 hours or more, and the cast drops the partial
                // day.
                time += (int)timeDifference.TotalDays + " day";

            }

            return time.Trim() + " ago";
        }
    }
}
