/*
 * Exercises the account module end to end against an in-memory host: account groups, ledgers,
 * fiscal years and posted vouchers, plus the rules that reject bad input. Each test starts with a
 * fresh host that has one user, id 1. The helpers create records through the host's services and
 * then read back the newest entry from the host's lists. Ledger ids are recorded by name so that
 * journal lines can refer to them. Balances come from the account repository, with debits positive
 * and credits negative.
 */
using Crystal.Account.AccountFeature;
using Crystal.Account.AccountGroupFeature;
using Crystal.Account.Dto.Journal;
using Crystal.Account.Dto.Payment;
using Crystal.Account.Dto.Purchase;
using Crystal.Account.Dto.PurchaseReturn;
using Crystal.Account.Dto.Receipt;
using Crystal.Account.Dto.Sales;
using Crystal.Account.Dto.SalesReturn;
using Crystal.Account.Enum;
using Crystal.Account.Example;
using Crystal.Account.FiscalYearFeature;
using Crystal.Account.TransactionFeature;
using Crystal.Account.UserFeature;
using Xunit;
using Converter = Crystal.DateConverter.Services.DateConverter;

namespace Crystal.Tests;

public class AccountingTests
{
    /// <summary>
    /// Bikram Sambat form of today's date, computed once and shared by every test that posts a
    /// voucher dated today.
    /// </summary>
    private static readonly string Today = Converter.ConvertToBs(DateTime.Today);
    /// <summary>
    /// A fresh host per test, because xUnit builds a new class instance for each test, so ids start
    /// again from 1.
    /// </summary>
    private readonly InMemoryAccountHost _host = new();
    /// <summary>
    /// Ledger ids keyed by the names the tests use. Journal lines look ledgers up here.
    /// </summary>
    private readonly Dictionary<string, long> _ledgers = new();

    /// <summary>
    /// User 1 is the only known user, and every DTO built here passes it. Posting as user 99 fails
    /// for that reason.
    /// </summary>
    public AccountingTests() => _host.AddUser(1, "admin");

    private async Task<AccountGroup> Group(string name, string code, AccountGroupBaseTypesEnum type = null)
    {
        await _host.AccountGroupService.Create(new AccountGroupCreateDto
            { GroupName = name, GroupCode = code, Type = type ?? AccountGroupBaseTypesEnum.Asset });
        // Assumes Create appends the new group to Groups, so Last is the group just made.
        return _host.Groups.Last();
    }

    private Task UpdateGroup(AccountGroup group, string name, string code = null) =>
        _host.AccountGroupService.Update(new AccountGroupUpdateDto
        {
            LedgerGroupId = group.AccountGroupId, GroupName = name, GroupCode = code ?? group.Code,
            Type = group.AccountGroupType
        });

    private async Task<long> Ledger(string name, AccountGroup group)
    {
        await _host.AccountService.Create(new AccountCreateDto
            { Name = name, AccountGroupId = group.AccountGroupId, UserId = 1 });
        // The id is stored only after Create succeeds. A create that throws, such as a duplicate
        // name, leaves the map unchanged.
        return _ledgers[name] = _host.Accounts.Last().AccountId;
    }

    private Task UpdateLedger(string ledger, string name, AccountGroup group) =>
        _host.AccountService.Update(new AccountUpdateDto
            { LedgerId = _ledgers[ledger], LedgerGroupId = group.AccountGroupId, Name = name });

    /// <summary>
    /// The year is marked current unless told otherwise, because posting needs a current year.
    /// </summary>
    private async Task<AccountFiscalYear> Year(string name, bool current = true)
    {
        await _host.FiscalYearService.Create(new FiscalYearCreateDto(name) { UserId = 1 });
        var year = _host.FiscalYears.Last();
        if (current)
        {
            await _host.FiscalYearService.MarkAsCurrent(year.FiscalYearId);
        }

        return year;
    }

    // An open current fiscal year and the ledgers Cash, Bank, Goods, Sales and Party.
    private async Task Books()
    {
        await Year("2083.84");
        await Ledger("Cash", await Group("Cash in Hand", AccountGroup.CashInHandGroupCode));
        await Ledger("Bank", await Group("Bank Accounts", AccountGroup.GroupCodeTypeBankAccount));
        await Ledger("Goods", await Group("Purchase", "purchase_accounts", AccountGroupBaseTypesEnum.Expense));
        await Ledger("Sales", await Group("Sales", "sales_accounts", AccountGroupBaseTypesEnum.Income));
        await Ledger("Party", await Group("Sundry Debtors", AccountGroup.GroupCodeTypeDebtors));
    }

    private Task<long> Journal(params (string Ledger, decimal Dr, decimal Cr)[] lines) => Journal(Today, 1, lines);

    private Task<long> Journal(string date, long user, params (string Ledger, decimal Dr, decimal Cr)[] lines)
    {
        var journal = new JournalCreateDto(VoucherType.Journal, date, "test", user);
        foreach (var (ledger, dr, cr) in lines)
        {
            // Arguments go in credit-then-debit order. The journal test expects a Dr line to raise
            // the ledger's balance, for example Cash Dr 1000 gives +1000. An unknown name maps to
            // id 0, which the last test relies on to reach AccountNotFoundException.
            journal.AddJournalItem(new JournalParticularDto(_ledgers.GetValueOrDefault(ledger), cr, dr));
        }

        return _host.TransactionService.CreateJournal(journal);
    }

    private Transaction Voucher(long id) => _host.Transactions.Single(t => t.TransactionId == id);

    private Task<decimal> Balance(string ledger) => _host.AccountRepository.GetBalance(_ledgers[ledger]);

    [Fact]
    public async Task Group_create_stores_name_code_and_type()
    {
        var group = await Group("Sales", "sales_accounts", AccountGroupBaseTypesEnum.Income);
        Assert.Equal(("Sales", "sales_accounts", AccountGroupBaseTypesEnum.Income),
            (group.Name, group.Code, group.AccountGroupType));
    }

    [Fact]
    public async Task Group_update_changes_name_and_code()
    {
        var group = await Group("Sales", "sales");
        await UpdateGroup(group, "Sales Accounts", "sales_accounts");
        // The group instance returned at creation shows the new values, so the update changes the
        // same object the host holds.
        Assert.Equal(("Sales Accounts", "sales_accounts"), (group.Name, group.Code));
    }

    [Fact]
    public async Task Ledger_create_takes_the_next_ledger_id_and_joins_its_group()
    {
        var bank = await Group("Bank Accounts", "bank_accounts");
        await Ledger("Nabil", bank);
        var nic = await _host.AccountRepository.GetByIdAsync(await Ledger("NIC", bank));
        // Ledger ids are sequential from 1, so the second ledger gets 2.
        Assert.Equal((2L, "NIC", 1L), (nic.AccountId, nic.Name, nic.CreatedByUser.Id));
        Assert.Same(bank, nic.AccountGroup);
        Assert.True(nic.IsActive());
    }

    [Fact]
    public async Task Ledger_update_renames_it_and_moves_it_to_the_given_group()
    {
        var id = await Ledger("Nabil", await Group("Cash in Hand", AccountGroup.CashInHandGroupCode));
        var bank = await Group("Bank Accounts", "bank_accounts");
        await UpdateLedger("Nabil", "Nabil Bank", bank);
        var ledger = await _host.AccountRepository.GetByIdAsync(id);
        Assert.Equal("Nabil Bank", ledger.Name);
        Assert.Same(bank, ledger.AccountGroup);
    }

    [Fact]
    public async Task Ledger_deactivate()
    {
        var id = await Ledger("Cash", await Group("Cash in Hand", AccountGroup.CashInHandGroupCode));
        await _host.AccountService.Deactivate(id);
        Assert.False((await _host.AccountRepository.GetByIdAsync(id)).IsActive());
    }

    [Fact]
    public async Task Ledger_activate()
    {
        var id = await Ledger("Cash", await Group("Cash in Hand", AccountGroup.CashInHandGroupCode));
        await _host.AccountService.Deactivate(id);
        await _host.AccountService.Activate(id);
        Assert.True((await _host.AccountRepository.GetByIdAsync(id)).IsActive());
    }

    [Fact]
    public async Task Fiscal_year_create_stores_an_open_active_year_not_yet_current()
    {
        var year = await Year("2083.84", current: false);
        Assert.Equal("2083.84", (string)year.Name);
        Assert.True(year.IsOpen && year.IsActive);
        Assert.Equal(IsCurrent.No, year.IsCurrent);
    }

    [Fact]
    public async Task Fiscal_year_mark_as_current_leaves_one_current_year()
    {
        var first = await Year("2082.83");
        var second = await Year("2083.84");
        Assert.Equal((IsCurrent.No, IsCurrent.Yes), (first.IsCurrent, second.IsCurrent));
        // A missing id throws and leaves the existing current year untouched.
        await Assert.ThrowsAsync<FiscalYearNotFoundException>(() => _host.FiscalYearService.MarkAsCurrent(99));
        Assert.Equal(IsCurrent.Yes, second.IsCurrent);
    }

    [Fact]
    public async Task Fiscal_year_close()
    {
        var year = await Year("2083.84");
        await _host.FiscalYearService.Close(year.FiscalYearId);
        Assert.False(year.IsOpen);
    }

    [Fact]
    public async Task Fiscal_year_open()
    {
        var year = await Year("2083.84");
        await _host.FiscalYearService.Close(year.FiscalYearId);
        await _host.FiscalYearService.Open(year.FiscalYearId);
        Assert.True(year.IsOpen);
    }

    [Fact]
    public async Task Fiscal_year_deactivate()
    {
        var year = await Year("2083.84");
        await _host.FiscalYearService.Deactivate(year.FiscalYearId);
        Assert.False(year.IsActive);
    }

    [Fact]
    public async Task Fiscal_year_activate()
    {
        var year = await Year("2083.84");
        await _host.FiscalYearService.Deactivate(year.FiscalYearId);
        await _host.FiscalYearService.Activate(year.FiscalYearId);
        Assert.True(year.IsActive);
    }

    [Fact]
    public async Task Journal_stores_a_manual_voucher_in_the_current_year_and_posts_each_side()
    {
        await Books();
        // 1000 + 500 debited against 1500 credited. TransactionAmount is the 1500 total of one
        // side, and this is voucher 1 of the year.
        var voucher = Voucher(await Journal(("Cash", 1000, 0), ("Bank", 500, 0), ("Sales", 0, 1500)));
        Assert.Equal((1L, VoucherType.Journal, 1500m, Today, DateOnly.FromDateTime(DateTime.Today)),
            (voucher.VoucherNo, voucher.VoucherType, voucher.TransactionAmount, voucher.NepTransactionDate,
                voucher.TransactionDate));
        Assert.NotEqual(VoucherCreationType.Automatic, voucher.CreationType);
        Assert.Equal("2083.84", (string)voucher.FiscalYear.Name);
        // Balances are signed by side: the Cash and Bank debits are positive, and the Sales credit
        // is −1500.
        Assert.Equal([1000m, 500m, -1500m], [await Balance("Cash"), await Balance("Bank"), await Balance("Sales")]);
    }

    // The header ledger takes the whole amount on one side, the particulars (60 and 40) on the other.
    [Theory]
    [InlineData("PURCHASE", "Goods", "Cash", "Bank", 1)]
    [InlineData("PURCHASE_RETURN", "Goods", "Cash", "Bank", -1)]
    [InlineData("SALES", "Sales", "Cash", "Bank", -1)]
    [InlineData("SALES_RETURN", "Sales", "Cash", "Bank", 1)]
    [InlineData("PAYMENT", "Cash", "Party", "Goods", -1)]
    [InlineData("RECEIPT", "Cash", "Party", "Sales", 1)]
    public async Task Voucher_posts_its_header_ledger_against_its_particulars(string type, string header,
        string first, string second, int headerSide)
    {
        await Books();
        var s = _host.TransactionService;
        var h = _ledgers[header];

        // Adds the two particulars, 60 for first and 40 for second, through the type-specific add
        // method, then posts through the matching service call. The voucher amount is therefore
        // 100.
        async Task<long> Post<T>(T dto, Action<T, long, decimal> add, Func<T, Task<long>> create)
        {
            add(dto, _ledgers[first], 60);
            add(dto, _ledgers[second], 40);
            return await create(dto);
        }

        var id = type switch
        {
            "PURCHASE" => await Post(new PurchaseDto(h, Today, "n", 1),
                (d, l, m) => d.AddPurchaseParticularDto(new PurchaseParticularDto(l, m, null, null)), s.CreatePurchase),
            "PURCHASE_RETURN" => await Post(new PurchaseReturnDto(h, Today, "n", 1),
                (d, l, m) => d.AddPurchaseReturnParticularDto(new PurchaseReturnParticularDto(l, m, null, null)),
                s.CreatePurchaseReturn),
            "SALES" => await Post(new SalesDto(h, Today, "n", 1),
                (d, l, m) => d.AddSalesParticularDto(new SalesParticularDto(l, m, null, null)), s.CreateSales),
            "SALES_RETURN" => await Post(new SalesReturnDto(h, Today, "n", 1),
                (d, l, m) => d.AddSalesReturnParticularDto(new SalesReturnParticularDto(l, m, null, null)),
                s.CreateSalesReturn),
            "PAYMENT" => await Post(new PaymentDto(h, Today, "n", 1),
                (d, l, m) => d.AddPaymentParticularDto(new PaymentParticularDto(l, m, "CHQ-1", Today)), s.CreatePayment),
            _ => await Post(new ReceiptDto(h, Today, "n", 1),
                (d, l, m) => d.AddReceiptParticularDto(new ReceiptParticularDto(l, m, "CHQ-1", Today)), s.CreateReceipt)
        };

        // The voucher type's Name matches the string that chose the DTO, for example
        // "SALES_RETURN".
        Assert.Equal((type, 100m), (Voucher(id).VoucherType.Name, Voucher(id).TransactionAmount));
        Assert.Equal([100m * headerSide, -60m * headerSide, -40m * headerSide],
            [await Balance(header), await Balance(first), await Balance(second)]);
    }

    [Fact]
    public async Task Cancel_marks_the_voucher_cancelled_by_the_user()
    {
        await Books();
        var id = await Journal(("Cash", 100, 0), ("Sales", 0, 100));
        await _host.TransactionService.CancelTransaction(id, 1);
        Assert.Equal(TransactionStatus.Cancelled, Voucher(id).TransactionStatus);
        Assert.Equal(1L, Voucher(id).CancelledBy.Id);
    }

    [Fact]
    public async Task Group_names_are_unique()
    {
        var cash = await Group("Cash in Hand", AccountGroup.CashInHandGroupCode);
        var bank = await Group("Bank Accounts", "bank_accounts");
        await Assert.ThrowsAsync<AccountGroupNameDuplicatedException>(() => Group("Bank Accounts", "banks"));
        // Renaming another group to a taken name is rejected.
        await Assert.ThrowsAsync<AccountGroupNameDuplicatedException>(() => UpdateGroup(cash, "Bank Accounts"));
        // Keeping a group's own name while changing its code passes, so the uniqueness check skips
        // the group being updated. The count stays at 2 after the failed attempts.
        await UpdateGroup(bank, "Bank Accounts", "banks");
        Assert.Equal(2, _host.Groups.Count);
    }

    [Fact]
    public async Task Locked_group_cannot_be_updated()
    {
        var group = await Group("Cash in Hand", AccountGroup.CashInHandGroupCode);
        group.Lock();
        // Locking makes Update throw before any field changes, so the name stays as it was.
        await Assert.ThrowsAsync<AccountGroupLockedException>(() => UpdateGroup(group, "Cash"));
        Assert.Equal("Cash in Hand", group.Name);
    }

    [Fact]
    public async Task Ledger_names_are_unique()
    {
        var bank = await Group("Bank Accounts", "bank_accounts");
        await Ledger("Nabil", bank);
        await Ledger("NIC", bank);
        await Assert.ThrowsAsync<DuplicateAccountNameException>(() => Ledger("NIC", bank));
        await Assert.ThrowsAsync<DuplicateAccountNameException>(() => UpdateLedger("Nabil", "NIC", bank));
        await UpdateLedger("NIC", "NIC", bank);
        Assert.Equal(2, _host.Accounts.Count);
    }

    [Fact]
    public async Task Cash_in_hand_group_holds_a_single_ledger()
    {
        var cash = await Group("Cash in Hand", AccountGroup.CashInHandGroupCode);
        var bank = await Group("Bank Accounts", "bank_accounts");
        await Ledger("Cash", cash);
        await Ledger("Nabil", bank);
        await Ledger("NIC", bank);
        // The group with CashInHandGroupCode takes one ledger. A second new ledger is refused, and
        // so is moving an existing ledger into it.
        await Assert.ThrowsAsync<CashAccountAlreadyDefinedException>(() => Ledger("Petty Cash", cash));
        await Assert.ThrowsAsync<CashAccountAlreadyDefinedException>(() => UpdateLedger("Nabil", "Nabil", cash));
        // Renaming the one cash ledger within its own group is allowed.
        await UpdateLedger("Cash", "Cash Counter", cash);
        Assert.Equal("Cash Counter", Assert.Single(cash.Accounts).Name);
    }

    [Theory]
    [InlineData("2083-84")] // not YYYY.YY
    [InlineData("2083.85")] // the end year is not the next year
    [InlineData(" ")]
    public async Task Fiscal_year_name_is_a_year_dot_the_next_year(string name)
    {
        // ThrowsAnyAsync also accepts subclasses of ArgumentException. Nothing is stored for a
        // rejected name.
        await Assert.ThrowsAnyAsync<ArgumentException>(() => Year(name, current: false));
        Assert.Empty(_host.FiscalYears);
    }

    [Fact]
    public async Task Fiscal_year_names_are_unique()
    {
        // The year 2099 followed by 00 is accepted, so the check on the end year wraps around at
        // the century.
        await Year("2099.00", current: false);
        await Assert.ThrowsAsync<NameAlreadyExistException>(() => Year("2099.00", current: false));
    }

    [Fact]
    public async Task Posting_needs_an_open_current_fiscal_year_and_a_known_user()
    {
        await Ledger("Cash", await Group("Cash in Hand", AccountGroup.CashInHandGroupCode));
        await Ledger("Sales", await Group("Sales", "sales_accounts", AccountGroupBaseTypesEnum.Income));
        var year = await Year("2083.84", current: false);
        // The checks run in order: no current year, then a closed current year, then an unknown
        // user. No voucher is stored by any of them.
        await Assert.ThrowsAsync<CurrentFiscalYearNotFoundException>(() => Journal(("Cash", 10, 0), ("Sales", 0, 10)));
        await _host.FiscalYearService.MarkAsCurrent(year.FiscalYearId);
        await _host.FiscalYearService.Close(year.FiscalYearId);
        await Assert.ThrowsAsync<FiscalYearAlreadyClosedException>(() => Journal(("Cash", 10, 0), ("Sales", 0, 10)));
        await _host.FiscalYearService.Open(year.FiscalYearId);
        await Assert.ThrowsAsync<AccountUserNotFoundException>(() =>
            Journal(Today, 99, ("Cash", 10, 0), ("Sales", 0, 10)));
        Assert.Empty(_host.Transactions);
    }

    [Fact]
    public async Task Voucher_numbers_count_within_the_current_fiscal_year()
    {
        await Books();
        await Journal(("Cash", 10, 0), ("Sales", 0, 10));
        var second = await Journal(("Cash", 10, 0), ("Sales", 0, 10));
        // Creating and marking a new current year restarts numbering, so its first voucher is 1
        // while the earlier year reached 2.
        await Year("2084.85");
        var next = await Journal(("Cash", 10, 0), ("Sales", 0, 10));
        Assert.Equal((2L, 1L), (Voucher(second).VoucherNo, Voucher(next).VoucherNo));
    }

    [Theory]
    [InlineData(100, 90, 100, typeof(DebitAndCreditAmountDoNotMatchException))]
    [InlineData(100, 100, 90, typeof(TransactionAmountAndLedgerEntryAmountDonotMatch))]
    public async Task Debit_and_credit_totals_must_equal_the_transaction_amount(int dr, int cr, int amount, Type error)
    {
        await Books();
        // Goes straight to CreateTransaction with a raw TransactionDto to reach the amount checks.
        var dto = new TransactionDto
        {
            TransactionDate = DateOnly.FromDateTime(DateTime.Today), TransactionAmount = amount, CreatedById = 1,
            VoucherType = VoucherType.Journal
        };
        dto.AddDebitItem(new TransactionItemDto { AccountId = _ledgers["Cash"], Amount = dr });
        dto.AddCreditItem(new TransactionItemDto { AccountId = _ledgers["Sales"], Amount = cr });
        await Assert.ThrowsAsync(error, () => _host.TransactionService.CreateTransaction(dto));
        Assert.Empty(_host.Transactions);
    }

    [Theory]
    [InlineData(true, typeof(NoAccountsInOneSideException))]
    [InlineData(false, typeof(NoAccountsInEitherSideException))]
    public async Task Both_sides_need_a_ledger(bool withDebit, Type error)
    {
        await Books();
        // A single debit line leaves the credit side empty. An empty journal has neither side.
        await Assert.ThrowsAsync(error, () => withDebit ? Journal(("Cash", 100, 0)) : Journal());
    }

    [Fact]
    public async Task A_ledger_is_used_once_per_voucher()
    {
        await Books();
        // Cash appears on both sides, and that alone is rejected even though the totals balance at
        // 100.
        await Assert.ThrowsAsync<MultipleUsageOfLedgerInTransaction>(() =>
            Journal(("Cash", 100, 0), ("Sales", 0, 50), ("Cash", 0, 50)));
    }

    [Fact]
    public async Task A_voucher_cannot_be_dated_in_the_future()
    {
        await Books();
        var tomorrow = Converter.ConvertToBs(DateTime.Today.AddDays(1));
        await Assert.ThrowsAsync<FutureTransactionException>(() =>
            Journal(tomorrow, 1, ("Cash", 10, 0), ("Sales", 0, 10)));
        Assert.Empty(_host.Transactions);
    }

    [Fact]
    public async Task Every_ledger_must_exist_and_be_active()
    {
        await Books();
        await _host.AccountService.Deactivate(_ledgers["Bank"]);
        // Bank still exists but is inactive. "Nowhere" is not in the map, so its id is 0, which no
        // ledger has.
        await Assert.ThrowsAsync<AccountNotActiveException>(() => Journal(("Cash", 10, 0), ("Bank", 0, 10)));
        await Assert.ThrowsAsync<AccountNotFoundException>(() => Journal(("Cash", 10, 0), ("Nowhere", 0, 10)));
    }
}
