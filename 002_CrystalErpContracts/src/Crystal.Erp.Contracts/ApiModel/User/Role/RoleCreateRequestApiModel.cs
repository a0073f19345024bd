/*
 * Holds a role name and an optional Priority that is null when not set.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.Role
{
    public class RoleCreateRequestApiModel
    {
        public string Name { get; set; }
        public long? Priority { get; set; }
    }
}
