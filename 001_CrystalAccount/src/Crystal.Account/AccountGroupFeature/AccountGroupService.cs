/*
 * Creates and edits account groups inside a transaction scope. Each operation checks that the
 * group name is not used by another group, writes through the repository or the loaded entity,
 * saves through the unit of work, and only then completes the scope. Update also loads the group
 * by id and rejects a missing or locked group before the name check.
 */
using System.Threading.Tasks;
using Crystal.Account.Uow;

namespace Crystal.Account.AccountGroupFeature;

public class AccountGroupService(
    AccountGroupRepositoryInterface accountGroupRepository,
    AccountUnitOfWorkInterface uow) : AccountGroupServiceInterface
{
    public async Task Create(AccountGroupCreateDto accountGroupCreateDto)
    {
        // The scope is disposed when the method ends; if validation, insert or save throws,
        // Complete is never reached.
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        await ValidateLedgerGroup(accountGroupCreateDto).ConfigureAwait(false);
        var accountGroup = new AccountGroup(accountGroupCreateDto.GroupName, accountGroupCreateDto.GroupCode,
            accountGroupCreateDto.Type);
        await accountGroupRepository.InsertAsync(accountGroup).ConfigureAwait(false);
        await uow.SaveChangesAsync();
        tx.Complete();
    }

    public async Task Update(AccountGroupUpdateDto accountGroupDto)
    {
        using var tx = TransactionScopeHelper.StartWithRepeatableRead();
        var ledgerGroup = await accountGroupRepository.GetByIdAsync(accountGroupDto.LedgerGroupId)
                              .ConfigureAwait(false) ??
                          throw new AccountGroupNotFoundException(accountGroupDto.LedgerGroupId,
                              "AccountGroup not found");
        // Checked before name validation, so a locked group raises AccountGroupLockedException
        // even when the new name also clashes.
        if (ledgerGroup.IsLocked)
        {
            throw new AccountGroupLockedException(ledgerGroup, "Account group locked");
        }

        await ValidateLedgerGroup(accountGroupDto, ledgerGroup).ConfigureAwait(false);
        ledgerGroup.Update(accountGroupDto.GroupName, accountGroupDto.GroupCode, accountGroupDto.Type);

        await uow.SaveChangesAsync();
        tx.Complete();
    }

    private async Task ValidateLedgerGroup(AccountGroupCreateDto accountGroupCreateDto,
        AccountGroup ledgerGroup = null)
    {
        await ValidateLedgerGroupName(accountGroupCreateDto, ledgerGroup).ConfigureAwait(false);
    }

    private async Task ValidateLedgerGroupName(AccountGroupCreateDto accountGroupCreateDto,
        AccountGroup ledgerGroup = null)
    {
        var nameExistingLedgerGroup =
            await accountGroupRepository.GetByName(accountGroupCreateDto.GroupName).ConfigureAwait(false);
        if (nameExistingLedgerGroup == null)
        {
            return;
        }

        // Reference comparison, as AccountGroup defines no equality operator. On create
        // ledgerGroup is null, so any match throws. On update the match passes only when it is the
        // very instance being edited, which is the case of a group keeping its own name.
        if (ledgerGroup != nameExistingLedgerGroup)
        {
            throw new AccountGroupNameDuplicatedException(nameExistingLedgerGroup, "Ledger group name already used.");
        }
    }
}
