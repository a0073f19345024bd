/*
 * Holds a user's Id, the old password and the new Password, all as plain fields.
 */
namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class UserPasswordChangeRequestApiModel
    {
        public long UserId { get; set; }
        public string OldPassword { get; set; }
        public string Password { get; set; }
    }
}
