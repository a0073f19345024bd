/*
 * A user as returned, with roles and branch nested as other API models. Email, Mobile and Image
 * may be null.
 */
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.User.Role;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class UserResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is not null when no roles are added.
        /// </summary>
        public List<RoleResponseApiModel> Roles { get; set; } = new List<RoleResponseApiModel>();
        public string Status { get; set; }
        public string? Email { get; set; }
        public string? Mobile { get; set; }
        public string? Image { get; set; }
        /// <summary>
        /// Starts as a new BranchResponseApiModel rather than null, so the property can be read
        /// before anything assigns it.
        /// </summary>
        public BranchResponseApiModel Branch { get; set; } = new BranchResponseApiModel();
        public string UserType { get; set; }
        public string UserName { get; set; }
    }
}
