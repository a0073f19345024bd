/*
 * Filter for SMS queries by branch, a date range passed as strings, mobile number, status and
 * priority.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sms
{
    public class FilterSmsApiModel
    {
        public int BranchId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string MobileNumber { get; set; }
        public string Status { get; set; }
        public int Priority { get; set; }
    }
}
