/*
 * Input for creating an account group; AccountGroupUpdateDto extends it with the id of the group
 * to change.
 */
using Crystal.Account.Enum;

namespace Crystal.Account.AccountGroupFeature;

public class AccountGroupCreateDto
{
    public AccountGroupCreateDto()
    {
    }

    public string GroupName { get; set; }
    public AccountGroupBaseTypesEnum Type { get; set; }
    public string GroupCode { get; set; }
    public bool IsLocked { get; set; }
}
