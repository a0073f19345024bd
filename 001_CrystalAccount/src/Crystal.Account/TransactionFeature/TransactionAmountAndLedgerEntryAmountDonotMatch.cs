namespace Crystal.Account.TransactionFeature;

public class TransactionAmountAndLedgerEntryAmountDonotMatch(
    decimal transactionAmount,
    decimal drAmount,
    decimal crAmount,
    string message = "Transaction amount and ledger amount do not match") : Exception(message)
{
    public decimal TransactionAmount { get; } = transactionAmount;

    //Below is just for printing alert message.
    public decimal DrAmount { get; } = drAmount;

    //Below is just for printing alert message.
    public decimal CrAmount { get; } = crAmount;

    public override string Message =>
        base.Message + ", Transaction Amount " + TransactionAmount + ", DrAmount " + DrAmount + ", CrAmount " +
        CrAmount;
}
