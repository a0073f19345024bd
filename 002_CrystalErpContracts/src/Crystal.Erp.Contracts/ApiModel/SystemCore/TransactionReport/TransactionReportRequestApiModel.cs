/*
 * Holds a date type and a from/to range for a transaction report. Like the sales report request,
 * all three values are strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.TransactionReport
{
    public class TransactionReportRequestApiModel
    {
        public string DateType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
