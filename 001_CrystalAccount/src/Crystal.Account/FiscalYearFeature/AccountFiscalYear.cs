/*
 * Fiscal-year entity holding a name, three independent flags (row status, current marker, open
 * status) and a creation stamp. Each public method sets one flag unconditionally, so calling it
 * again has no further effect.
 */
using Crystal.Account.BaseType;
using Crystal.Account.Enum;

namespace Crystal.Account.FiscalYearFeature;

public class AccountFiscalYear
{
    public const string ActiveStatus = "Active";

    public const string InActiveStatus = "InActive";

    /// <summary>
    /// Leaves every property at its default, unlike the public constructor.
    /// </summary>
    protected AccountFiscalYear() { }

    /// <summary>
    /// A new year starts active, open and not current. Its creation date and time are stamped from
    /// the local clock.
    /// </summary>
    public AccountFiscalYear(string name)
    {
        Name = name;
        RowStatus = RowStatus.Active;
        FiscalYearOpenStatus = OpenStatus.Open;
        IsCurrent = IsCurrent.No;
        CreatedDate = DateOnly.FromDateTime(DateTime.Now);
        CreatedTime = DateTime.Now.TimeOfDay;
    }

    public int FiscalYearId { get; protected set; }

    public FiscalYearName Name { get; set; }

    public RowStatus RowStatus { get; protected set; }

    public IsCurrent IsCurrent { get; protected set; }

    public OpenStatus FiscalYearOpenStatus { get; protected set; }

    public DateOnly CreatedDate { get; protected set; }

    public TimeSpan CreatedTime { get; protected set; }

    public bool IsActive => RowStatus == RowStatus.Active;

    public bool IsOpen => FiscalYearOpenStatus == OpenStatus.Open;

    public void Deactivate() => RowStatus = RowStatus.InActive;

    public void Activate() => RowStatus = RowStatus.Active;

    public void MarkAsCurrent() => IsCurrent = IsCurrent.Yes;

    public void UnmarkAsCurrent() => IsCurrent = IsCurrent.No;

    public void ReOpen() => FiscalYearOpenStatus = OpenStatus.Open;

    public void Close() => FiscalYearOpenStatus = OpenStatus.Closed;
}
