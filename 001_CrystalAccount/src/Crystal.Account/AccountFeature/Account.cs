/*
 * Defines the ledger account entity, its create and update DTOs, the exceptions its rules raise,
 * and AccountService, which applies those rules. Each service method opens a repeatable-read
 * transaction scope, loads what it needs through the repository interfaces, validates, then
 * inserts or changes an Account. It then calls the unit of work's SaveChangesAsync and only after
 * that completes the scope. Create and update both enforce two rules: account names are unique,
 * and a cash-in-hand group holds at most one ledger. Account itself stamps its creation and
 * last-update times and picks its report section from its group's type.
 */
using Crystal.Account.AccountGroupFeature;
using Crystal.Account.Enum;
using Crystal.Account.UserFeature;

namespace Crystal.Account.AccountFeature;

public class Account
{
	/// <summary>
	/// Sequence key and group that AccountService.Create passes to the sequence service to draw the
	/// next AccountId.
	/// </summary>
	public const string LedgerKey = "LEDGER_ID";
	public const string LedgerGroupKey = "LEDGER_GROUP";

	public const string TypeDebit = "Debit";
	public const string TypeCredit = "Credit";

	public const string AccountReportsToBalanceSheet = "Balance Sheet";
	public const string AccountReportsToPlAccount = "Profit & Loss Account";

	/// <summary>
	/// Protected, so only subclasses or reflection-based creation can use it; unlike the public
	/// constructor it does not stamp the last-update dates.
	/// </summary>
	protected Account()
	{
	}

	/// <summary>
	/// Sets identity, owner, group and texts, then stamps LastUpdateEngDate and its BS string
	/// through UpdateLastUpdateDate.
	/// </summary>
	public Account(AccountGroup accountGroup, long accountId, string name, string code, AccountUser user,
		string description = null)
	{
		AccountId = accountId;
		CreatedByUser = user;
		AccountGroup = accountGroup;
		Name = name;
		Code = code;
		Description = description;

		UpdateLastUpdateDate();
	}

	public long AccountId { get; protected set; }

	public long AccountGroupId { get; protected set; }

	public string Name { get; set; }

	public long CreatedBy { get; protected set; }

	public AccountUser CreatedByUser { get; protected set; }

	public string Code { get; set; }

	public DateTime? LastUpdateEngDate { get; protected set; }

	public string LastUpdateNepDate { get; protected set; }

	/// <summary>
	/// CreatedDate and CreatedTime come from local DateTime.Now when the object is built;
	/// CreatedTime keeps whole seconds only.
	/// </summary>
	public DateOnly CreatedDate { get; protected set; } = DateOnly.FromDateTime(DateTime.Now);

	public TimeSpan CreatedTime { get; protected set; } = new(DateTime.Now.Hour, DateTime.Now.Minute,
		DateTime.Now.Second);

	public AccountGroup AccountGroup { get; set; }

	public StatusEnum Status { get; protected set; } = StatusEnum.Active;

	public RowStatus RowStatus { get; protected set; } = RowStatus.Active;

	public string Description { get; set; }

	/// <summary>
	/// Records the local time and its BS date string from the date converter, so the two fields
	/// always change together.
	/// </summary>
	protected void UpdateLastUpdateDate()
	{
		LastUpdateEngDate = DateTime.Now;
		LastUpdateNepDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(LastUpdateEngDate.Value);
	}

	/// <summary>
	/// Two accounts are equal when id, name, code and group (compared with ==) all match; the
	/// service's name check relies on this, so a copy with the same id but another name is not
	/// equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		var other = obj as Account;

		if (other == null)
		{
			return false;
		}

		return AccountId == other.AccountId
		       && Name == other.Name
		       && Code == other.Code
		       && AccountGroup == other.AccountGroup;
	}

	public AccountGroupBaseTypesEnum GetAccountType() => AccountGroup.AccountGroupType;

	/// <summary>
	/// Asset and Liability groups report to the balance sheet; any other group type reports to the
	/// profit &amp; loss account.
	/// </summary>
	public string GetReportsTo()
	{
		if (GetAccountType() == AccountGroupBaseTypesEnum.Asset ||
		    GetAccountType() == AccountGroupBaseTypesEnum.Liability)
		{
			return AccountReportsToBalanceSheet;
		}

		return AccountReportsToPlAccount;
	}

	/// <summary>
	/// Only Status changes here and RowStatus is left as it is; nothing is saved until
	/// AccountService calls the unit of work.
	/// </summary>
	public void Deactivate()
	{
		Status = StatusEnum.InActive;
	}

	public void Activate()
	{
		Status = StatusEnum.Active;
	}

	public bool IsActive() => Status == StatusEnum.Active;
}

public class AccountCreateDto
{
	public long AccountGroupId { get; set; }
	public string Name { get; set; }
	public string Code { get; set; }
	public string Description { get; set; }
	public long AccountId { get; set; }
	public long UserId { get; set; }
	public decimal OpeningAmount { get; set; }
	public string BalanceType { get; set; }
	public DateTime OpeningDate { get; set; }

	/// <summary>
	/// Reading gives OpeningDate as a BS date string with '-' instead of '/'; setting parses the
	/// string back into OpeningDate through ConvertToAd.
	/// </summary>
	public string NepaliOpeningDate
	{
		get => Crystal.DateConverter.Services.DateConverter.ConvertToBs(OpeningDate).Replace("/", "-");
		set => OpeningDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(value);
	}
}

/// <summary>
/// Message appends the id, e.g. "Account not active, Account Id: 42".
/// </summary>
public class AccountNotActiveException(long accountId, string message = "Account not active")
	: Exception(message)
{
	public long AccountId { get; } = accountId;

	public override string Message
		=> $"{base.Message}, Account Id: {AccountId}";
}

public class AccountNotFoundException(long accountId, string message = "Account not found") : Exception(message)
{
	public long AccountId { get; } = accountId;

	public override string Message
		=> $"{base.Message}, Account Id: {AccountId}";
}

public class AccountService(
	AccountRepositoryInterface accountRepository,
	AccountGroupRepositoryInterface accountGroupRepository,
	AccountSequenceServiceInterface accountSequenceGeneratorService,
	AccountUserRepositoryInterface accountUserRepository,
	Uow.AccountUnitOfWorkInterface uow)
	: AccountServiceInterface
{
	/// <summary>
	/// The group lookup, cash-ledger check, user lookup and name check all run before a sequence id
	/// is drawn. If any step throws, tx.Complete is never reached.
	/// </summary>
	public async Task Create(AccountCreateDto createDto)
	{
		using var tx = TransactionScopeHelper.StartWithRepeatableRead();
		var accountGroup = await accountGroupRepository.GetByIdAsync(createDto.AccountGroupId).ConfigureAwait(false) ??
		                   throw new AccountGroupNotFoundException(createDto.AccountGroupId, "AccountGroup not found");
		// No ledger is passed, so any existing ledger in a cash-in-hand group makes this throw.
		ValidateLedgerIsNotDuplicateCashLedger(accountGroup);

		var user = await accountUserRepository.GetByIdAsync(createDto.UserId);

		if (await accountRepository.GetByNameAsync(createDto.Name).ConfigureAwait(false) != null)
		{
			throw new DuplicateAccountNameException(createDto.Name, "Account name duplicated");
		}

		// The new AccountId comes from the sequence service keyed by LedgerKey and LedgerGroupKey,
		// not from createDto.AccountId.
		var ledgerId = await accountSequenceGeneratorService.GenerateSequenceId(Account.LedgerKey, Account.LedgerGroupKey)
			.ConfigureAwait(false);
		var ledger = new Account(accountGroup, ledgerId, createDto.Name, createDto.Code,
			user, createDto.Description);

		await accountRepository.InsertAsync(ledger).ConfigureAwait(false);
		await uow.SaveChangesAsync(CancellationToken.None);
		tx.Complete();
	}

	/// <summary>
	/// The ledger and the target group must both exist. Validation runs against the ledger's old
	/// state, before any field is assigned.
	/// </summary>
	public async Task Update(AccountUpdateDto dto)
	{
		using var tx = TransactionScopeHelper.StartWithRepeatableRead();
		var ledger = await accountRepository.GetByIdAsync(dto.LedgerId).ConfigureAwait(false) ??
		             throw new AccountNotFoundException(dto.LedgerId, "Account not found");

		var ledgerGroup = await accountGroupRepository.GetByIdAsync(dto.LedgerGroupId).ConfigureAwait(false) ??
		                  throw new AccountGroupNotFoundException(dto.LedgerGroupId, "AccountGroup not found");

		ValidateLedgerIsNotDuplicateCashLedger(ledgerGroup, ledger);
		await ValidateLedgerName(dto, ledger).ConfigureAwait(false);

		// Fields are changed on the loaded entity and written by SaveChangesAsync; no repository
		// update method is called.
		ledger.Name = dto.Name;
		ledger.Code = dto.Code;
		ledger.Description = dto.Description;
		ledger.AccountGroup = ledgerGroup;
		await uow.SaveChangesAsync(CancellationToken.None).ConfigureAwait(false);
		tx.Complete();
	}

	public async Task Deactivate(long ledgerId)
	{
		using var tx = TransactionScopeHelper.StartWithRepeatableRead();
		var ledger = await accountRepository.GetByIdAsync(ledgerId);

		if (ledger == null)
		{
			throw new AccountNotFoundException(ledgerId, "Account not found");
		}

		ledger.Deactivate();
		await uow.SaveChangesAsync(CancellationToken.None);
		tx.Complete();
	}

	public async Task Activate(long ledgerId)
	{
		using var tx = TransactionScopeHelper.StartWithRepeatableRead();
		var ledger = await accountRepository.GetByIdAsync(ledgerId) ??
		             throw new AccountNotFoundException(ledgerId, "Account not found");
		ledger.Activate();
		await uow.SaveChangesAsync(CancellationToken.None);
		tx.Complete();
	}

	/// <summary>
	/// Passes when no account holds the name, or when its holder equals ledger under
	/// Account.Equals. Example: updating account 7 and keeping its name "Rent" finds account 7
	/// itself and passes, while taking account 9's name throws. With ledger null, any match throws.
	/// </summary>
	private async Task ValidateLedgerName(AccountUpdateDto accountUpdateDto, Account ledger = null)
	{
		var ledgerByName = await accountRepository.GetByNameAsync(accountUpdateDto.Name).ConfigureAwait(false);

		if (ledgerByName == null)
		{
			return;
		}

		if (ledger == null)
		{
			throw new DuplicateAccountNameException(accountUpdateDto.Name, "Account name duplicated");
		}

		if (Equals(ledger, ledgerByName))
		{
			return;
		}

		throw new DuplicateAccountNameException(accountUpdateDto.Name, "Account name duplicated");
	}

	/// <summary>
	/// Applies only to cash-in-hand groups that already hold a ledger. The group's Accounts must
	/// contain ledger, so the existing cash ledger can be updated in place. A null ledger (the
	/// create case) or a different account moved into the group throws, citing the group's first
	/// account.
	/// </summary>
	private static void ValidateLedgerIsNotDuplicateCashLedger(AccountGroup accountGroup, Account ledger = null)
	{
		if (!accountGroup.IsCashInHandGroup())
		{
			return;
		}

		if (!accountGroup.HasLedger())
		{
			return;
		}

		if (!accountGroup.Accounts.Contains(ledger))
		{
			throw new CashAccountAlreadyDefinedException(accountGroup.Accounts.First(),
				"CashAccount already defined. There cannot be multiple instance of cash ledger.");
		}
	}
}

public class AccountUpdateDto
{
	public long LedgerId { get; set; }
	public long LedgerGroupId { get; set; }
	public string Name { get; set; }
	public string Code { get; set; }
	public string Description { get; set; }
}

public class CashAccountAlreadyDefinedException(
	Account cashAccount,
	string message = "CashAccount already defined. There cannot be multiple instance of cash ledger.")
	: Exception(message)
{
	public Account CashAccount { get; } = cashAccount;

	/// <summary>
	/// Message appends the cash ledger's name after a comma with no space.
	/// </summary>
	public override string Message
		=> base.Message + ",CashAccount: " + CashAccount.Name;
}

public class DuplicateAccountNameException(string name, string message = "Account name duplicated")
	: Exception(message)
{
	public string Name { get; } = name;

	/// <summary>
	/// Message reads e.g. "Account name duplicated, Account Name: Rent".
	/// </summary>
	public override string Message
		=> base.Message
		   + ", Account Name: "
		   + Name;
}
