/*
 * Carries a role id and a module name for unassigning a whole module.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class UnAssignAllOfModuleRequestApiModel
    {
        public long RoleId { get; set; }
        public string Module { get; set; }
    }
}
