/*
 * User with Id and Name settable only by derived types or reflection.
 */
namespace Crystal.Account.UserFeature;

public class AccountUser
{
    public long Id { get; protected set; }
    public string Name { get; protected set; }
}
