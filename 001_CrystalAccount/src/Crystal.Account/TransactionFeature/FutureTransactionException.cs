/*
 * Exception for a transaction dated in the future; Message appends that DateOnly in its default
 * string form.
 */
namespace Crystal.Account.TransactionFeature;

public class FutureTransactionException(
    DateOnly transactionDate,
    string message = "Cannot record transaction in future") : Exception(message)
{
    public DateOnly TransactionDate { get; } = transactionDate;

    public override string Message => base.Message + ", Transaction Date: " + TransactionDate;
}
