/*
 * Holds a date type and a from/to range for a sales report. All three are strings, so the code
 * that reads them does any date parsing.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.SalesReport
{
    public class SalesReportRequestApiModel 
    {
        public string DateType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
