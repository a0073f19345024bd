/*
 * Draws numbered ids by key and group; AccountService uses it for AccountId.
 */
namespace Crystal.Account;

public interface AccountSequenceServiceInterface
{
	Task<long> GenerateSequenceId(string sequenceKey, string sequenceGroup, long defaultValue = 1);
}
