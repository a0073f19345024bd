/*
 * Looks up users by id; AccountService.Create uses it for the creating user.
 */
namespace Crystal.Account.UserFeature;

public interface AccountUserRepositoryInterface
{
	Task<AccountUser> GetByIdAsync(long id);
}
