/*
 * Carries a role id, a module name and a key for one unassign-by-key request.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class UnAssignAllOfModuleKeyRequestApiModel
    {
        public long RoleId { get; set; }
        public string Module { get; set; }
        public string Key { get; set; }
    }
}
