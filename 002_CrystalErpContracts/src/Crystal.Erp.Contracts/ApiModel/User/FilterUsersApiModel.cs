/*
 * Filter for users by status and by lists of roles and branches.
 */
namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class FilterUsersApiModel
    {
        public string Status { get; set; }
        public string[] Roles { get; set; }
        public string[] Branches { get; set; }
    }
}
