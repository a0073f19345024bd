/*
 * Groups one controller's actions. IsAssigned is true only if every action is assigned, and it is
 * also true for an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class SingleControllerPermissionApiModel
    {
        public bool IsAssigned => ActionPermissions.All(a => a.IsAssigned);

        public string ControllerName { get; set; }
        public IList<ActionPermissionApiModel> ActionPermissions { get; set; } = new List<ActionPermissionApiModel>();
    }
}
