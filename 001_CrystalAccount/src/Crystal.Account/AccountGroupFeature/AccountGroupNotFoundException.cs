/*
 * Thrown when no account group has the given id; Message appends that id, so id 42 with the
 * default text reads "AccountGroup not found, AccountGroup Id: 42".
 */
using System;

namespace Crystal.Account.AccountGroupFeature;

public class AccountGroupNotFoundException : Exception
{
    public AccountGroupNotFoundException(long accountGroupId, string message = "AccountGroup not found") : base(
        message)
    {
        AccountGroupId = accountGroupId;
    }

    public long AccountGroupId { get; }

    public override string Message
    {
        get { return $"{base.Message}, AccountGroup Id: {AccountGroupId}"; }
    }
}
