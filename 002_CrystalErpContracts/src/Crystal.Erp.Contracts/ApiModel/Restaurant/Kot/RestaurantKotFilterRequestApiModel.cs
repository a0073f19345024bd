/*
 * Filters Kot lists by optional branch, section, status and date range.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Kot
{
    public class RestaurantKotFilterRequestApiModel
    {
        public long? BranchId { get; set; }
        public long? SectionId { get; set; }
        /// <summary>
        /// Validation accepts only the exact strings Pending or Completed, and null is listed so an
        /// omitted status also passes.
        /// </summary>
        [AllowedValues("Pending", "Completed", null)]
        public string? Status { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }
}
