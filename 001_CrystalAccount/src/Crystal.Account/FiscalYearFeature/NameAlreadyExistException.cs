/*
 * Thrown by FiscalYearService.Create when a fiscal year with the requested name already exists.
 */
namespace Crystal.Account.FiscalYearFeature;

public class NameAlreadyExistException : Exception
{
    private const string exceptionMessage = "Fiscal Year with that name already exists";

    public NameAlreadyExistException(string message = exceptionMessage) : base(message)
    {
    }
}
