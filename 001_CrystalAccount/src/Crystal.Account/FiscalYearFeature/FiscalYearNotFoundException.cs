/*
 * Carries the missing id and appends it to the message. For example, id 7 gives "Fiscal Year is
 * not found , Fiscal Year Id: 7".
 */
namespace Crystal.Account.FiscalYearFeature;

public class FiscalYearNotFoundException : Exception
{
    public FiscalYearNotFoundException( long fiscalYearId,
        string message = "Fiscal Year is not found ") : base(message)
    {
        FiscalYearId = fiscalYearId;
    }

    public long FiscalYearId { get; }

    public override string Message => $"{base.Message}, Fiscal Year Id: {FiscalYearId}";
}
