/*
 * Runs the accounting library without a database. The host itself serves as the sequence, setting
 * and unit-of-work services, and one small nested repository class per entity reads and writes the
 * host's public lists directly. The constructor builds the repositories first, then hands them and
 * the host to the four library services, so all of them work on the same lists. Queries return
 * copied lists, lookups return the first match or null, and inserted groups and fiscal years are
 * numbered by list position. A ledger's group key and each group's ledger list stay stale until
 * SaveChangesAsync rebuilds them.
 */
using Crystal.Account.AccountFeature;
using Crystal.Account.AccountGroupFeature;
using Crystal.Account.FiscalYearFeature;
using Crystal.Account.TransactionFeature;
using Crystal.Account.Uow;
using Crystal.Account.UserFeature;

namespace Crystal.Account.Example;

/// <summary>
///     The caller's part of the accounting library, kept in memory: the stored entities, their repositories,
///     the sequence and setting services, the unit of work, and the library's services built on them.
///     Like a database, it gives inserted groups and fiscal years their keys and, on save, sets each ledger's
///     group key and each group's ledger list from the ledger's group.
/// </summary>
public class InMemoryAccountHost : AccountSequenceServiceInterface, AccountSettingServiceInterface,
    AccountUnitOfWorkInterface
{
    /// <summary>
    /// Last number handed out for each (sequence key, sequence group) pair.
    /// </summary>
    private readonly Dictionary<(string, string), long> _sequences = new();
    /// <summary>
    /// Setting values keyed by (key, group), written by Set and read back by Get.
    /// </summary>
    private readonly Dictionary<(string, string), string> _settings = new();

    /// <summary>
    /// The repositories must exist before the services are built, because each service is given
    /// them. The host itself fills the remaining arguments.
    /// </summary>
    public InMemoryAccountHost()
    {
        AccountGroupRepository = new GroupStore(this);
        AccountRepository = new LedgerStore(this);
        FiscalYearRepository = new YearStore(this);
        UserRepository = new UserStore(this);
        TransactionRepository = new VoucherStore(this);
        AccountGroupService = new AccountGroupService(AccountGroupRepository, this);
        AccountService = new AccountService(AccountRepository, AccountGroupRepository, this, UserRepository, this);
        FiscalYearService = new FiscalYearService(FiscalYearRepository, UserRepository, this);
        TransactionService = new TransactionService(TransactionRepository, AccountRepository, this, UserRepository,
            FiscalYearRepository, this);
    }

    /// <summary>
    /// These lists are the whole store. The repositories add to them and filter them in place, so
    /// an entity added here directly is seen by every query.
    /// </summary>
    public List<AccountGroup> Groups { get; } = new();
    public List<AccountFeature.Account> Accounts { get; } = new();
    public List<AccountFiscalYear> FiscalYears { get; } = new();
    public List<AccountUser> Users { get; } = new();
    public List<Transaction> Transactions { get; } = new();

    public AccountGroupRepositoryInterface AccountGroupRepository { get; }
    public AccountRepositoryInterface AccountRepository { get; }
    public AccountFiscalYearRepositoryInterface FiscalYearRepository { get; }
    public AccountUserRepositoryInterface UserRepository { get; }
    public TransactionRepositoryInterface TransactionRepository { get; }

    public AccountGroupServiceInterface AccountGroupService { get; }
    public AccountServiceInterface AccountService { get; }
    public FiscalYearServiceInterface FiscalYearService { get; }
    public TransactionServiceInterface TransactionService { get; }

    /// <summary>
    /// Id and Name are set through reflection rather than by assignment. Nothing checks for a
    /// duplicate id: a second user with the same id is stored, but GetByIdAsync still returns the
    /// first one.
    /// </summary>
    public AccountUser AddUser(long id, string name)
    {
        var user = new AccountUser();
        SetKey(user, nameof(user.Id), id);
        SetKey(user, nameof(user.Name), name);
        Users.Add(user);
        return user;
    }

    /// <summary>
    /// The first call for a pair returns defaultValue, and each later call returns the last value
    /// plus one. For example, with the default of 1 a pair yields 1, 2, 3; defaultValue is ignored
    /// once the pair has a value.
    /// </summary>
    public Task<long> GenerateSequenceId(string sequenceKey, string sequenceGroup, long defaultValue = 1)
    {
        var next = _sequences.TryGetValue((sequenceKey, sequenceGroup), out var last) ? last + 1 : defaultValue;
        _sequences[(sequenceKey, sequenceGroup)] = next;
        return Task.FromResult(next);
    }

    /// <summary>
    /// A pair that was never set gives defaultValue, which is an empty string unless the caller
    /// passes one.
    /// </summary>
    public Task<string> Get(string key, string group, string defaultValue = "")
        => Task.FromResult(_settings.GetValueOrDefault((key, group), defaultValue));

    public Task Set(string key, string group, string value)
    {
        _settings[(key, group)] = value;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Nothing is persisted; saving only rebuilds the ledger-group links. Clearing every group's
    /// list first means repeated saves do not add a ledger twice. A ledger with a null AccountGroup
    /// throws here.
    /// </summary>
    public Task SaveChangesAsync(CancellationToken t = default)
    {
        Groups.ForEach(g => g.Accounts.Clear());
        foreach (var account in Accounts)
        {
            SetKey(account, nameof(account.AccountGroupId), account.AccountGroup.AccountGroupId);
            account.AccountGroup.Accounts.Add(account);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// GetProperty returns null when the type has no public property of that name, and the call
    /// then throws. The value's runtime type must match the property's type, which is why callers
    /// pass a long in one place and an int in another.
    /// </summary>
    private static void SetKey(object entity, string property, object value)
        => entity.GetType().GetProperty(property).SetValue(entity, value);

    /// <summary>
    /// Copies the matches into a new list, so the caller gets a snapshot and changing it leaves the
    /// host's lists untouched.
    /// </summary>
    private static Task<IList<T>> Listed<T>(IEnumerable<T> items) => Task.FromResult<IList<T>>(items.ToList());

    private sealed class GroupStore(InMemoryAccountHost host) : AccountGroupRepositoryInterface
    {
        public Task InsertAsync(AccountGroup entity)
        {
            // The key is the count plus one: the first group gets 1 and the third gets 3. Any key
            // the entity already had is overwritten. Keys stay unique only because nothing here
            // removes a group.
            SetKey(entity, nameof(entity.AccountGroupId), host.Groups.Count + 1L);
            host.Groups.Add(entity);
            return Task.CompletedTask;
        }

        public Task<AccountGroup> GetByIdAsync(long id)
            => Task.FromResult(host.Groups.FirstOrDefault(g => g.AccountGroupId == id));

        /// <summary>
        /// Exact, case-sensitive name match. With duplicate names the earliest inserted group wins;
        /// with no match the result is null.
        /// </summary>
        public Task<AccountGroup> GetByName(string groupName)
            => Task.FromResult(host.Groups.FirstOrDefault(g => g.Name == groupName));

        public Task<AccountGroup> GetByCode(string ledgerCode)
            => Task.FromResult(host.Groups.FirstOrDefault(g => g.Code == ledgerCode));

        public Task<IList<AccountGroup>> GetBank() => Coded(AccountGroup.GroupCodeTypeBankAccount);
        public Task<IList<AccountGroup>> GetCash() => Coded(AccountGroup.GroupCodeTypeCashAccount);
        public Task<IList<AccountGroup>> GetDiscountAllowed() => Coded(AccountGroup.GroupCodeTypeDiscountAllowedAccount);
        public Task<IList<AccountGroup>> GetDiscountReceived() => Coded(AccountGroup.GroupCodeTypeDiscountReceivedAccount);
        public Task<IList<AccountGroup>> GetPurchase() => Coded(AccountGroup.GroupCodeTypePurchaseAccount);
        public Task<IList<AccountGroup>> GetPurchaseReturn() => Coded(AccountGroup.GroupCodeTypePurchaseReturnAccount);
        /// <summary>
        /// Salary groups are picked by a name containing the word, in any case, not by a group
        /// code.
        /// </summary>
        public Task<IList<AccountGroup>> GetSalary() => Listed(host.Groups.Where(g => IsNamed(g, "Salary")));
        public Task<IList<AccountGroup>> GetSales() => Coded(AccountGroup.GroupCodeTypeSalesAccount);
        public Task<IList<AccountGroup>> GetSalesReturn() => Coded(AccountGroup.GroupCodeTypeSalesReturnAccount);

        private Task<IList<AccountGroup>> Coded(string code) => Listed(host.Groups.Where(g => g.Code == code));
    }

    private sealed class LedgerStore(InMemoryAccountHost host) : AccountRepositoryInterface
    {
        /// <summary>
        /// Unlike groups and fiscal years, a ledger is not given a key here. It keeps whatever
        /// AccountId it already has, so GetByIdAsync and GetBalance depend on that value being set
        /// before insert.
        /// </summary>
        public Task InsertAsync(AccountFeature.Account entity)
        {
            host.Accounts.Add(entity);
            return Task.CompletedTask;
        }

        public Task<AccountFeature.Account> GetByIdAsync(long id)
            => Task.FromResult(host.Accounts.FirstOrDefault(a => a.AccountId == id));

        public Task<IList<AccountFeature.Account>> GetActiveLedgers() => Where(a => a.IsActive());
        public Task<IList<AccountFeature.Account>> GetInactiveLedgers() => Where(a => !a.IsActive());

        public Task<AccountFeature.Account> GetByNameAsync(string ledgerName)
            => Task.FromResult(host.Accounts.FirstOrDefault(a => a.Name == ledgerName));

        /// <summary>
        /// Returns the first ledger whose group answers IsCashInHandGroup, or null if none does.
        /// </summary>
        public Task<AccountFeature.Account> GetCashLedger()
            => Task.FromResult(host.Accounts.FirstOrDefault(a => a.AccountGroup.IsCashInHandGroup()));

        public Task<IList<AccountFeature.Account>> GetBank() => In(AccountGroup.GroupCodeTypeBankAccount);
        public Task<IList<AccountFeature.Account>> GetCash() => In(AccountGroup.GroupCodeTypeCashAccount);
        public Task<IList<AccountFeature.Account>> GetDiscountAllowed() => In(AccountGroup.GroupCodeTypeDiscountAllowedAccount);
        public Task<IList<AccountFeature.Account>> GetDiscountReceived() => In(AccountGroup.GroupCodeTypeDiscountReceivedAccount);
        /// <summary>
        /// Advance ledgers are found by their group's name containing the word, not by a code.
        /// </summary>
        public Task<IList<AccountFeature.Account>> GetAdvanceLedgers() => Where(a => IsNamed(a.AccountGroup, "Advance"));
        public Task<IList<AccountFeature.Account>> GetPurchase() => In(AccountGroup.GroupCodeTypePurchaseAccount);
        /// <summary>
        /// Keeps every ledger whose group code differs from the purchase code, whatever the group's
        /// type.
        /// </summary>
        public Task<IList<AccountFeature.Account>> GetOtherThanPurchase() => NotIn(AccountGroup.GroupCodeTypePurchaseAccount);
        public Task<IList<AccountFeature.Account>> GetOtherThanPurchaseReturn() => NotIn(AccountGroup.GroupCodeTypePurchaseReturnAccount);
        public Task<IList<AccountFeature.Account>> GetPurchaseReturn() => In(AccountGroup.GroupCodeTypePurchaseReturnAccount);
        public Task<IList<AccountFeature.Account>> GetSalary() => Where(a => IsNamed(a.AccountGroup, "Salary"));
        public Task<IList<AccountFeature.Account>> GetCreditors() => In(AccountGroup.GroupCodeTypeCreditors);

        public Task<IList<AccountFeature.Account>> GetAllCashBankAndDebtorAccount() => In(AccountGroup.GroupCodeTypeCashAccount,
            AccountGroup.GroupCodeTypeBankAccount, AccountGroup.GroupCodeTypeDebtors);

        public Task<IList<AccountFeature.Account>> GetDebtors() => In(AccountGroup.GroupCodeTypeDebtors);
        public Task<IList<AccountFeature.Account>> GetStockInHandLedgers() => In(AccountGroup.GroupCodeTypeStockInHand);
        public Task<IList<AccountFeature.Account>> GetSales() => In(AccountGroup.GroupCodeTypeSalesAccount);
        public Task<IList<AccountFeature.Account>> GetOtherThanSales() => NotIn(AccountGroup.GroupCodeTypeSalesAccount);
        public Task<IList<AccountFeature.Account>> GetSalesReturn() => In(AccountGroup.GroupCodeTypeSalesReturnAccount);
        public Task<IList<AccountFeature.Account>> GetOtherThanSalesReturn() => NotIn(AccountGroup.GroupCodeTypeSalesReturnAccount);

        public Task<IList<AccountFeature.Account>> GetByCashAndBank()
            => In(AccountGroup.GroupCodeTypeCashAccount, AccountGroup.GroupCodeTypeBankAccount);

        public Task<IList<AccountFeature.Account>> GetOtherThanCashAndBank()
            => NotIn(AccountGroup.GroupCodeTypeCashAccount, AccountGroup.GroupCodeTypeBankAccount);

        // Debit minus credit of the ledger's lines in vouchers that are not cancelled.
        public Task<decimal> GetBalance(long ledgerId) => Task.FromResult(host.Transactions
            .Where(t => t.TransactionStatus != TransactionStatus.Cancelled)
            .SelectMany(t => t.TransactionItems)
            .Where(i => i.Account.AccountId == ledgerId)
            .Sum(i => i.DrAmount - i.CrAmount));

        public Task<IList<AccountFeature.Account>> GetTaxes() => In(AccountGroup.GroupCodeTypeTaxes);

        /// <summary>
        /// Shared filter behind the ledger queries. It evaluates the predicate once per ledger and
        /// returns a copied list.
        /// </summary>
        private Task<IList<AccountFeature.Account>> Where(Func<AccountFeature.Account, bool> predicate)
            => Listed(host.Accounts.Where(predicate));

        /// <summary>
        /// Matches a ledger whose group code equals any of the codes. For example, In(cash, bank)
        /// returns ledgers of both kinds in insertion order. A ledger with no group throws.
        /// </summary>
        private Task<IList<AccountFeature.Account>> In(params string[] codes)
            => Where(a => codes.Contains(a.AccountGroup.Code));

        /// <summary>
        /// The complement of In: keeps ledgers whose group code equals none of the codes.
        /// </summary>
        private Task<IList<AccountFeature.Account>> NotIn(params string[] codes)
            => Where(a => !codes.Contains(a.AccountGroup.Code));
    }

    private sealed class YearStore(InMemoryAccountHost host) : AccountFiscalYearRepositoryInterface
    {
        public Task<IList<AccountFiscalYear>> GetAllAsync() => Listed(host.FiscalYears);

        public Task InsertAsync(AccountFiscalYear fiscalYear)
        {
            // Numbered like groups, from the count plus one, but as an int.
            SetKey(fiscalYear, nameof(fiscalYear.FiscalYearId), host.FiscalYears.Count + 1);
            host.FiscalYears.Add(fiscalYear);
            return Task.CompletedTask;
        }

        public Task<AccountFiscalYear> GetByIdAsync(int id)
            => Task.FromResult(host.FiscalYears.FirstOrDefault(f => f.FiscalYearId == id));

        /// <summary>
        /// If several years are marked current, the earliest inserted wins; if none is, the result
        /// is null.
        /// </summary>
        public Task<AccountFiscalYear> GetCurrentFiscalYear()
            => Task.FromResult(host.FiscalYears.FirstOrDefault(f => f.IsCurrent == Enum.IsCurrent.Yes));
    }

    private sealed class UserStore(InMemoryAccountHost host) : AccountUserRepositoryInterface
    {
        public Task<AccountUser> GetByIdAsync(long id) => Task.FromResult(host.Users.FirstOrDefault(u => u.Id == id));
    }

    private sealed class VoucherStore(InMemoryAccountHost host) : TransactionRepositoryInterface
    {
        /// <summary>
        /// The voucher is stored as given; its TransactionId is not assigned here.
        /// </summary>
        public Task InsertAsync(Transaction entity)
        {
            host.Transactions.Add(entity);
            return Task.CompletedTask;
        }

        public Task<IList<Transaction>> GetAllAsync() => Listed(host.Transactions);

        /// <summary>
        /// Wraps the live list rather than a copy. A query built on it is evaluated in memory when
        /// enumerated, so it also sees vouchers inserted after it was built.
        /// </summary>
        public IQueryable<Transaction> GetQueryableLinq() => host.Transactions.AsQueryable();
    }

    /// <summary>
    /// Ordinal, case-insensitive substring test, so a name such as "Salary Payable" matches
    /// "Salary". A group with a null Name throws.
    /// </summary>
    private static bool IsNamed(AccountGroup group, string word)
        => group.Name.Contains(word, StringComparison.OrdinalIgnoreCase);
}
