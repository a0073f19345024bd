/*
 * Contract for creating and updating account groups from their DTOs.
 */
namespace Crystal.Account.AccountGroupFeature;

public interface AccountGroupServiceInterface
{
	Task Create(AccountGroupCreateDto accountGroupCreateDto);

	Task Update(AccountGroupUpdateDto accountGroupUpdateDto);
}
