/*
 * Request body for updating a user profile; email, mobile and image may be null, the ids and names
 * may not.
 */
namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class UserProfileUpdateRequestApiModel
    {
        public long UserId { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string? Email { get; set; }
        public string? Mobile { get; set; }
        public string? Image { get; set; }
        public long BranchId { get; set; }
    }
}
