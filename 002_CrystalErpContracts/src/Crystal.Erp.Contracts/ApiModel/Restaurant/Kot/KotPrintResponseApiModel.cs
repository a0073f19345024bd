/*
 * Shapes the data for a printed Kot: header fields for branch, company, table, order and batch,
 * then course names and item rows of RestaurantKotItemResponseApiModel.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Kot
{
    public class KotPrintResponseApiModel
    {
        public long KotId { get; set; }
        public long BatchNumber { get; set; }
        public string BranchName { get; set; }
        public string ReceivedBy { get; set; }
        public long OrderNumber { get; set; }
        public string TableName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        /// <summary>
        /// Both lists start empty, so a fresh instance serializes them as [] rather than null.
        /// </summary>
        public List<string> Courses { get; set; } = new();
        public List<RestaurantKotItemResponseApiModel> OrderItems { get; set; } = new();
    }
}
