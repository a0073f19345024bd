/*
 * Exception for unequal debit and credit totals; it stores both amounts and adds them, debit
 * first, to the message.
 */
namespace Crystal.Account.TransactionFeature;

public class DebitAndCreditAmountDoNotMatchException(
    decimal drAmount,
    decimal crAmount,
    string message = "Debit and credit amount do not match") : Exception(message)
{
    public decimal CrAmount { get; } = crAmount;
    public decimal DrAmount { get; } = drAmount;

    public override string Message => base.Message + ", DrAmount: " + DrAmount + ", CrAmount: " + CrAmount;
}
