/*
 * Storage contract for fiscal years: list all, insert, fetch by int id, and fetch the current
 * year.
 */
namespace Crystal.Account.FiscalYearFeature;

public interface AccountFiscalYearRepositoryInterface
{
	Task<IList<AccountFiscalYear>> GetAllAsync();

	Task InsertAsync(AccountFiscalYear fiscalYear);

	Task<AccountFiscalYear> GetByIdAsync(int id);

	Task<AccountFiscalYear> GetCurrentFiscalYear();
}
