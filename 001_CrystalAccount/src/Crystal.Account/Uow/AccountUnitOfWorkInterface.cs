/*
 * Commits pending changes; AccountService calls it before completing each transaction scope.
 */
namespace Crystal.Account.Uow;

public interface AccountUnitOfWorkInterface
{
	Task SaveChangesAsync(CancellationToken t = default);
}
