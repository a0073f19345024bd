/*
 * Exception carrying only a message, defaulting to a repeated-ledger text.
 */
namespace Crystal.Account.TransactionFeature;

public class MultipleUsageOfLedgerInTransaction(string message = "Ledger used multiple times in transaction")
    : Exception(message);
