/*
 * Carries a role id and one permission string to remove from that role.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class UnAssignPermissionRequestApiModel
    {
        public long RoleId { get; set; }
        public string Permission { get; set; }
    }
}
