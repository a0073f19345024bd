/*
 * Storage contract for account groups: insert, lookup by id, name or code, and lists of groups by
 * role such as bank, cash, sales or purchase.
 */
namespace Crystal.Account.AccountGroupFeature;

public interface AccountGroupRepositoryInterface
{
	Task InsertAsync(AccountGroup entity);

	/// <summary>
	/// AccountService turns a null result into AccountGroupNotFoundException.
	/// </summary>
	Task<AccountGroup> GetByIdAsync(long id);

	Task<AccountGroup> GetByName(string groupName);

	Task<AccountGroup> GetByCode(string ledgerCode);

	Task<IList<AccountGroup>> GetBank();

	Task<IList<AccountGroup>> GetCash();

	Task<IList<AccountGroup>> GetDiscountAllowed();

	Task<IList<AccountGroup>> GetDiscountReceived();

	Task<IList<AccountGroup>> GetPurchase();

	Task<IList<AccountGroup>> GetPurchaseReturn();

	Task<IList<AccountGroup>> GetSalary();

	Task<IList<AccountGroup>> GetSales();

	Task<IList<AccountGroup>> GetSalesReturn();
}
