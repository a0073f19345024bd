/*
 * Exception for a missing user; Message appends the user id given at construction.
 */
namespace Crystal.Account.UserFeature;

public class AccountUserNotFoundException(long userId, string message = "User not found.") : Exception(message)
{
    public long UserId { get; } = userId;

    public override string Message => base.Message + ", User Id: " + UserId;
}
