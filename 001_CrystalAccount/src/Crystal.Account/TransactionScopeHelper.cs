/*
 * Creates ambient System.Transactions scopes that differ only in isolation level, each with a
 * ten-second timeout. Callers run database work inside the returned scope and call Complete before
 * disposing it, since disposing without Complete rolls back.
 */
using System.Transactions;

namespace Crystal.Account;

internal static class TransactionScopeHelper
{
    public static TransactionScope StartWithRepeatableRead()
    {
        var options = new TransactionOptions
        {
            IsolationLevel = System.Transactions.IsolationLevel.RepeatableRead,
            Timeout = TimeSpan.FromSeconds(10)
        };
        // Required joins any existing ambient transaction, whose isolation level must then match,
        // and enabled async flow keeps the scope across awaits.
        return new TransactionScope(TransactionScopeOption.Required, options, TransactionScopeAsyncFlowOption.Enabled);
    }

    public static TransactionScope StartWithReadCommitted()
    {
        var options = new TransactionOptions
        {
            IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
            Timeout = TimeSpan.FromSeconds(10)
        };
        return new TransactionScope(TransactionScopeOption.Required, options, TransactionScopeAsyncFlowOption.Enabled);
    }

    public static TransactionScope StartWithSerializable()
    {
        var options = new TransactionOptions
        {
            IsolationLevel = System.Transactions.IsolationLevel.Serializable,
            Timeout = TimeSpan.FromSeconds(10)
        };
        return new TransactionScope(TransactionScopeOption.Required, options, TransactionScopeAsyncFlowOption.Enabled);
    }
}
