/*
 * Exception for a closed fiscal year; it keeps the year's id and name and adds both, name first,
 * to the Message text.
 */
namespace Crystal.Account.TransactionFeature;

public class FiscalYearAlreadyClosedException(
    long fiscalYearId,
    string fiscalYearName,
    string message = "Fiscal Year is already closed.") : Exception(message)
{
    public long FiscalYearId { get; } = fiscalYearId;
    public string FiscalYearName { get; } = fiscalYearName;

    public override string Message =>
        base.Message + ", Fiscal Year Name: " + FiscalYearName + " , Fiscal Year Id: " + FiscalYearId;
}
