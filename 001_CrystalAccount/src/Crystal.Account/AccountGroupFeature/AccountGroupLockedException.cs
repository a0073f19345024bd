/*
 * Thrown when a locked account group is edited; Message appends the group's name, e.g. "Account
 * group locked, AccountGroup Cash", so the group passed in must not be null.
 */
using System;

namespace Crystal.Account.AccountGroupFeature;

public class AccountGroupLockedException : Exception
{
    public AccountGroupLockedException(AccountGroup accountGroup, string message = "Account group locked")
        : base(message)
    {
        AccountGroup = accountGroup;
    }

    public AccountGroup AccountGroup { get; }

    public override string Message
    {
        get { return base.Message + $", AccountGroup {this.AccountGroup.Name}"; }
    }
}
