/*
 * Update input: the create fields plus LedgerGroupId, the group to load and change.
 */
namespace Crystal.Account.AccountGroupFeature;

public class AccountGroupUpdateDto : AccountGroupCreateDto
{
    public AccountGroupUpdateDto()
    {
    }

    public virtual long LedgerGroupId { get; set; }
}
