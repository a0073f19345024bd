/*
 * Request body carrying the new password for a user reset.
 */
namespace Crystal.Erp.Contracts.ApiModel
{
    public class UserPasswordResetRequestApiModel
    {
        public string Password { get; set; }
    }
}
