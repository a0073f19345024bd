/*
 * Storage contract for accounts: insert, lookup by id or name, active and inactive lists, lists
 * filtered by role such as cash, bank, debtors, creditors, sales or purchase, and a ledger
 * balance.
 */
namespace Crystal.Account.AccountFeature;

public interface AccountRepositoryInterface
{
	Task InsertAsync(Account entity);

	/// <summary>
	/// AccountService turns a null result into AccountNotFoundException.
	/// </summary>
	Task<Account> GetByIdAsync(long id);

	Task<IList<Account>> GetActiveLedgers();

	Task<IList<Account>> GetInactiveLedgers();

	/// <summary>
	/// AccountService treats null as a free name and compares a non-null result using
	/// Account.Equals.
	/// </summary>
	Task<Account> GetByNameAsync(string ledgerName);

	Task<Account> GetCashLedger();

	Task<IList<Account>> GetBank();

	Task<IList<Account>> GetCash();

	Task<IList<Account>> GetDiscountAllowed();

	Task<IList<Account>> GetDiscountReceived();

	Task<IList<Account>> GetAdvanceLedgers();

	Task<IList<Account>> GetPurchase();

	Task<IList<Account>> GetOtherThanPurchase();

	Task<IList<Account>> GetOtherThanPurchaseReturn();

	Task<IList<Account>> GetPurchaseReturn();

	Task<IList<Account>> GetSalary();

	Task<IList<Account>> GetCreditors();

	Task<IList<Account>> GetAllCashBankAndDebtorAccount();

	Task<IList<Account>> GetDebtors();

	Task<IList<Account>> GetStockInHandLedgers();

	Task<IList<Account>> GetSales();

	Task<IList<Account>> GetOtherThanSales();

	Task<IList<Account>> GetSalesReturn();

	Task<IList<Account>> GetOtherThanSalesReturn();

	Task<IList<Account>> GetByCashAndBank();

	Task<IList<Account>> GetOtherThanCashAndBank();

	Task<decimal> GetBalance(long ledgerId);

	Task<IList<Account>> GetTaxes();
}
