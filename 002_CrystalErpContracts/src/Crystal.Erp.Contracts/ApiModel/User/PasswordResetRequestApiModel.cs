/*
 * Holds only a new password, with no user Id or old password as the change model has.
 */
namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class UserPasswordResetRequestApiModel
    {
        public string Password { get; set; }
    }
}
