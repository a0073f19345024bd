/*
 * Wraps a list of role response models in one object.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.User.Role
{
    public class RoleListApiModel
    {
        /// <summary>
        /// Stays null until assigned, since it has no initializer.
        /// </summary>
        public IList<RoleResponseApiModel> RoleList { get; set; }
    }
}
