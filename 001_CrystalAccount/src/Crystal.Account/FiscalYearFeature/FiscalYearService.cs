/*
 * Application service for fiscal years. It checks input against the repositories and changes
 * AccountFiscalYear state through the entity's own methods. It then persists through the unit of
 * work inside a repeatable-read scope that is completed only after SaveChangesAsync returns, so an
 * exception leaves the scope uncompleted. No repository update call follows the state changes, so
 * persisting them rests on the unit of work.
 */
using Crystal.Account.UserFeature;

namespace Crystal.Account.FiscalYearFeature;

public class FiscalYearService : FiscalYearServiceInterface
{
    private readonly AccountFiscalYearRepositoryInterface _repo;
    private readonly AccountUserRepositoryInterface _userRepository;
    private readonly Uow.AccountUnitOfWorkInterface _uow;

    public FiscalYearService(AccountFiscalYearRepositoryInterface repo,
                             AccountUserRepositoryInterface userRepository, Uow.AccountUnitOfWorkInterface uow)
    {
        _repo = repo;
        _uow = uow;
        _userRepository = userRepository;
    }

    /// <summary>
    /// The duplicate-name and user checks run before the scope opens. The user id is only checked
    /// for existence and is not stored on the new year.
    /// </summary>
    public async Task Create(FiscalYearCreateDto fiscalYear)
    {
        var result = await _repo.GetAllAsync();
        if (result.Any(x => x.Name == fiscalYear.Name))
        {
            throw new NameAlreadyExistException();
        }
        if (await _userRepository.GetByIdAsync(fiscalYear.UserId) == null)
        {
            throw new AccountUserNotFoundException(fiscalYear.UserId);
        }

        using var tx = TransactionScopeHelper.StartWithRepeatableRead();

        var fYear = new AccountFiscalYear(fiscalYear.Name);

        await _repo.InsertAsync(fYear);

        await _uow.SaveChangesAsync();
        tx.Complete();
    }

    public async Task MarkAsCurrent(int id)
    {
        var fiscalYears = await _repo.GetAllAsync();
        // All on an empty list is true, so with no fiscal years at all this also throws not found.
        if (fiscalYears.All(x => x.FiscalYearId != id))
        {
            throw new FiscalYearNotFoundException(id);
        }
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        // Exactly the matching year becomes current and every other is cleared. With years 1, 2
        // and 3 and id 2, year 2 is marked Yes and years 1 and 3 No.
        foreach (var fiscalYear in fiscalYears)
        {
            if (fiscalYear.FiscalYearId == id)
            {
                fiscalYear.MarkAsCurrent();
            }
            else
            {
                fiscalYear.UnmarkAsCurrent();
            }
        }

        await _uow.SaveChangesAsync();

        tx.Complete();
    }

    public async Task Open(int id)
    {
        // Here the lookup runs inside the scope, whereas Close, Activate and Deactivate load
        // before opening it.
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        var fiscalYear = await _repo.GetByIdAsync(id);
        if (fiscalYear == null)
        {
            throw new FiscalYearNotFoundException(id);
        }

        fiscalYear.ReOpen();

        await _uow.SaveChangesAsync();

        tx.Complete();
    }

    public async Task Close(int id)
    {
        var fiscalYear = await _repo.GetByIdAsync(id);
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        if (fiscalYear == null)
        {
            throw new FiscalYearNotFoundException(id);
        }

        fiscalYear.Close();

        await _uow.SaveChangesAsync();

        tx.Complete();
    }

    public async Task Activate(int id)
    {
        var fiscalYear = await _repo.GetByIdAsync(id);
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        if (fiscalYear == null)
        {
            throw new FiscalYearNotFoundException(id);
        }

        fiscalYear.Activate();

        await _uow.SaveChangesAsync();

        tx.Complete();
    }

    public async Task Deactivate(int id)
    {
        var fiscalYear = await _repo.GetByIdAsync(id);
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        if (fiscalYear == null)
        {
            throw new FiscalYearNotFoundException(id);
        }

        fiscalYear.Deactivate();

        await _uow.SaveChangesAsync();

        tx.Complete();
    }
}
