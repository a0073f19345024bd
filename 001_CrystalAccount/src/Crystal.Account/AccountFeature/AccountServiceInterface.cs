/*
 * Contract for creating, updating, activating and deactivating accounts, implemented by
 * AccountService.
 */
namespace Crystal.Account.AccountFeature;

public interface AccountServiceInterface
{
	Task Create(AccountCreateDto createDto);
	Task Update(AccountUpdateDto accountUpdateDto);
	Task Deactivate(long ledgerId);
	Task Activate(long ledgerId);
}
