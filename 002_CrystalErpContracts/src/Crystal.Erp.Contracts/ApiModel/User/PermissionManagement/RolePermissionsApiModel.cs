/*
 * Groups a role's permissions by module. The list starts empty rather than null, so callers can
 * add to it directly.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.User.PermissionManagement
{
    public class RolePermissionResponseApiModel
    {
        public long RoleId { get; set; }

        public IList<SingleModulePermissionApiModel> PermissionModels { get; set; } = new List<SingleModulePermissionApiModel>();
    }
}   
