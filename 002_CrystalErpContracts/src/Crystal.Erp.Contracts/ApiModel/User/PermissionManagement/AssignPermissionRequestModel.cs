/*
 * Carries a role id and one permission string to assign to that role.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class AssignPermissionRequestApiModel
    {
        public long RoleId { get; set; }
        public string Permission { get; set; }
    }
}
