/*
 * One sales report row for a bill, with its number, date, customer name and PAN, and decimal
 * sales, discount and tax figures.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SalesReport
{
    public class SalesReportResponseApiModel 
    {
        public long BillNo { get; set; }
        /// <summary>
        /// DateOnly carries only the calendar date, with no time of day.
        /// </summary>
        public DateOnly BillDate { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPanNumber { get; set; }
        public decimal TotalSales { get; set; }
        public decimal NonTaxableSales { get; set; }
        /// <summary>
        /// Unlike the other amounts this one is nullable, so a row can carry no export figure at
        /// all.
        /// </summary>
        public decimal? ExportSales { get; set; }
        public decimal Discount { get; set; }
        public decimal TaxableSalesAmount { get; set; }
        public decimal SalesTaxAmount { get; set; }
    }
}
