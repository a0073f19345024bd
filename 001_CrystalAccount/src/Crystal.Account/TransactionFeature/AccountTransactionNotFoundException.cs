/*
 * Exception for a missing account transaction; its Message appends the Id passed at construction.
 */
namespace Crystal.Account.TransactionFeature;

public class AccountTransactionNotFoundException(
    long id,
    string message = "Account trasaction id not found") : Exception(message)
{
    public long Id { get; } = id;

    public override string Message => base.Message + ", Account Transaction Id: " + Id;
}
