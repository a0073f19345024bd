/*
 * Message-only exception whose default text says neither side has ledgers.
 */
namespace Crystal.Account.TransactionFeature;

public class NoAccountsInEitherSideException(string message = "No ledgers in either side of transaction")
    : Exception(message);
