/*
 * Request carrying a user's id together with the new and the old password.
 */
namespace Crystal.Erp.Contracts.ApiModel
{
    public class PasswordChangeRequestApiModel
    {
        public virtual long UserId { get; set; }
        public virtual string Password { get; set; }
        public virtual string OldPassword { get; set; }
    }
}
