/*
 * Thrown when a group name is already taken; Message appends the clashing group's name, e.g.
 * "Ledger name duplicated, AccountGroup: Cash", so the group passed in must not be null.
 */
using System;

namespace Crystal.Account.AccountGroupFeature;

public class AccountGroupNameDuplicatedException : Exception
{
    public AccountGroupNameDuplicatedException(AccountGroup accountGroup, string message = "Ledger name duplicated")
        : base(message)
    {
        AccountGroup = accountGroup;
    }

    public AccountGroup AccountGroup { get; }

    public override string Message
    {
        get { return base.Message + $", {nameof(AccountGroup)}: {AccountGroup.Name}"; }
    }
}
