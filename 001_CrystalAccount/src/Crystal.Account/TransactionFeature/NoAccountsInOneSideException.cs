/*
 * Message-only exception whose default text says one side lacks ledgers.
 */
namespace Crystal.Account.TransactionFeature;

public class NoAccountsInOneSideException(string message = "No ledgers in one side") : Exception(message);
