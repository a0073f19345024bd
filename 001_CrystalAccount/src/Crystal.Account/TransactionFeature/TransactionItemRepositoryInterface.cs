/*
 * Storage contract for transaction items, which are keyed by ledger: insert, a ledger's opening
 * item, items after a date, balance up to a date, and a LINQ query root.
 */
namespace Crystal.Account.TransactionFeature;

public interface TransactionItemRepositoryInterface
{
	Task InsertAsync(TransactionItem entity);

	Task<TransactionItem> GetOpeningTransactionForLedger(long ledgerId);

	Task<IList<TransactionItem>> GetAllEntriesOfLedgerLaterThanDate(long ledgerId, DateOnly newTransactionDate);

	Task<decimal> GetBalanceTill(long ledgerId, DateOnly fromDate);
	IQueryable<TransactionItem> GetQueryableLinq();
}
