/*
 * Raised by TransactionService.CreateTransaction when the repository reports no current fiscal
 * year.
 */
namespace Crystal.Account.FiscalYearFeature;

public class CurrentFiscalYearNotFoundException : Exception
{
    public CurrentFiscalYearNotFoundException(string message = "No Fiscal Year Is Marked as Current") : base(message){}
}
