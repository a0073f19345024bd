/*
 * Groups controllers under a module. IsAssignedAll needs every controller fully assigned, so one
 * unassigned action anywhere makes it false.
 */
using System.Collections.Generic;
using System.Linq;

namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class SingleModulePermissionApiModel
    {
        public string Module { get; set; }
        public IList<SingleControllerPermissionApiModel> Permissions { get; set; } = new List<SingleControllerPermissionApiModel>();
        public bool IsAssignedAll => Permissions.All(a => a.IsAssigned);
    }
}
