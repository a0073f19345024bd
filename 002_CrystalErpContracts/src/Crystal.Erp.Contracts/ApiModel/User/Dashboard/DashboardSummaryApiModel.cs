/*
 * Summary counts for a user dashboard, each a long. They cover users by status, users with blank
 * email or mobile, roles and unused roles, user kinds and customers.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.Dashboard
{
    public class DashboardSummaryApiModel
    {
        public long TotalUsers { get; set; }
        public long ActiveUsers { get; set; }
        public long InactiveUsers { get; set; }
        public long BlankEmailUsers { get; set; }
        public long BlankMobileUsers { get; set; }
        public long TotalRoles { get; set; }
        public long UnusedRoles { get; set; }
        public long AdminUsers { get; set; }
        /// <summary>
        /// The per-kind counts for admin, employee, student and guardian users are separate fields,
        /// and nothing here makes them add up to TotalUsers.
        /// </summary>
        public long EmployeeUser { get; set; }
        public long StudentUser { get; set; }
        public long GuardianUser { get; set; }
        public long TotalCustomer { get; set; }
    }
}
