/*
 * Storage contract for transactions: insert, list all, and a LINQ query root.
 */
namespace Crystal.Account.TransactionFeature;

public interface TransactionRepositoryInterface
{
	Task InsertAsync(Transaction entity);

	Task<IList<Transaction>> GetAllAsync();
	IQueryable<Transaction> GetQueryableLinq();
}
