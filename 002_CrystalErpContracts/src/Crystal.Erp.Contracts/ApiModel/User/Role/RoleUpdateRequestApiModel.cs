/*
 * Has the create fields plus an Id.
 */
namespace Crystal.Erp.Contracts.ApiModel.User.Role
{
    public class RoleUpdateRequestApiModel
    {
        public long Id { get; set; }
        /// <summary>
        /// Set to null with the null-forgiving operator, so it stays null until assigned despite
        /// its non-nullable type.
        /// </summary>
        public string Name { get; set; } = null!;
        public long? Priority { get; set; }
    }
}
