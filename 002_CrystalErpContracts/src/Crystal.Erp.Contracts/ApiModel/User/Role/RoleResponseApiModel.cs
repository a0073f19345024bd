/*
 * A role as returned, with its Id, Name, optional Priority and Status text.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.Role
{
    public class RoleResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }

        public long? Priority { get; set; }
        public string Status { get; set; }
    }
}
