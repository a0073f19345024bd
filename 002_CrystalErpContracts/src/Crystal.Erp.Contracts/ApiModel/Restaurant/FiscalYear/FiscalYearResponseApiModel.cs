/*
 * Returns a fiscal year's id, name and creator, with its open state, status and current flag given
 * as strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.FiscalYear;

public class FiscalYearResponseApiModel
{
    public virtual long FiscalYearId { get; set; }
    public virtual string Name { get; set; }
    public virtual string OpenStatus { get; set; }
    public virtual string Status { get; set; }
    public virtual string IsCurrent { get; set; }
    public virtual long CreatedByUserId { get; set; }
}
