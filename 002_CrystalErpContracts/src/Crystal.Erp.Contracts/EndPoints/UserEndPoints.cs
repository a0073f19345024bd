/*
 * Holds paths for the user module API: users, roles, permission assignment, the dashboard and
 * image upload. Most constants sit under the private "/User/api/" prefix. The {id} and {roleId}
 * templates are kept literal, and two helpers insert a user id. LoginUrl has no prefix and no
 * leading slash, and it is a mutable static field rather than a constant.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public class UserEndPoints
    {
        // Module segment for proxy mapping
        private const string ModuleSegment = "/User/api/";

        /// <summary>
        /// The empty public constructor allows instances to be created, although every other member
        /// is static or const.
        /// </summary>
        public UserEndPoints()
        {

        }
        public static string LoginUrl = "api/account/login";
        public const string UserDashboard = $"{ModuleSegment}dashboard";
        public const string SummaryData = $"{ModuleSegment}dashboard/summary-data";
        public const string UsersBaseEndPoint = $"{ModuleSegment}users";
        /// <summary>
        /// UserIdName matches the "{id}" text that the templates below keep through doubled braces;
        /// the role add and remove paths also keep a literal "{roleId}".
        /// </summary>
        public const string UserIdName = "{id}";
        public const string UserSingleEndPoint = $"{ModuleSegment}users/{{id}}";
        public const string UpdateUserPasswordEndPoint = $"{ModuleSegment}users/{{id}}/update-password";
        public const string ResetUserPasswordEndPoint = $"{ModuleSegment}users/{{id}}/reset-password";
        public const string UserActivateEndPoint = $"{ModuleSegment}users/{{id}}/activate";
        public const string UserDeactivateEndPoint = $"{ModuleSegment}users/{{id}}/deactivate";
        public const string UserRemoveRoleEndPoint = $"{ModuleSegment}users/{{id}}/RemoveRole/{{roleId}}";
        public const string UserAddRoleEndPoint = $"{ModuleSegment}users/{{id}}/AddRole/{{roleId}}";

        /// <summary>
        /// Replaces every "{id}" in the single-user template: user 8 gives "/User/api/users/8".
        /// </summary>
        public static string GetUserInfoEndPoint(long userId) => UserSingleEndPoint.Replace("{id}", userId.ToString());
        /// <summary>
        /// Built by concatenation rather than template replacement, with the same result as filling
        /// UpdateUserPasswordEndPoint: user 8 gives "/User/api/users/8/update-password".
        /// </summary>
        public static string GetChangeUserPasswordEndPoint(long userId) => UsersBaseEndPoint + $"/{userId}/update-password";

        public const string RoleBaseEndPoint = $"{ModuleSegment}role";
        public const string RoleIdName = "{id}";
        public const string RoleSingleEndPoint = $"{ModuleSegment}role/{{id}}";
        /// <summary>
        /// The role activate, deactivate, create and update paths use capitalized segments, unlike
        /// the lowercase user paths.
        /// </summary>
        public const string RoleActivateEndPoint = $"{ModuleSegment}role/{{id}}/Activate";
        public const string RoleDeactivateEndPoint = $"{ModuleSegment}role/{{id}}/Deactivate";
        public const string RoleCreateEndPoint = $"{ModuleSegment}role/Create";
        public const string RoleUpdateEndPoint = $"{ModuleSegment}role/Update";

        public const string PermissionManagementEndPoint = $"{ModuleSegment}permission";
        public const string AssignPermission = $"{ModuleSegment}permission/assign-permission";
        public const string AssignAllOfModule = $"{ModuleSegment}permission/assign-module";
        public const string AssignAllOfModuleKey = $"{ModuleSegment}permission/assign-module-key";
        public const string UnAssignPermission = $"{ModuleSegment}permission/unassign-permission";
        public const string UnAssignAllOfModule = $"{ModuleSegment}permission/unassign-module";
        public const string UnAssignAllOfModuleKey = $"{ModuleSegment}permission/unassign-module-key";

        public const string ImageUploadEndPoint = $"{ModuleSegment}users/image-upload";
    }
}
