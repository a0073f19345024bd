/*
 * Response describing an order shift's opening and closing amounts, the user who started it, its
 * branch, and its start and close times.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift
{
    public class RestaurantOrderShiftCreateResponseApiModel
    {
        public const string TypeRestaurant = "RESTAURANT";
        public const string TypeMerchandise = "MERCHANDISE";

        public long OrderShiftId { get; set; }
        public decimal OrderShiftOpeningAmount { get; set; }
        public decimal OrderShiftClosingAmount { get; set; }
        public long StartedBy { get; set; }
        public long BranchId { get; set; }
        public DateTime StartedTime { get; set; }
        /// <summary>
        /// Nullable, so a shift without a close time serializes as null.
        /// </summary>
        public DateTime? ClosedTime { get; set; }
        public decimal OldPaymentAmount { get; set; }
    }
}
