/*
 * Request body for creating a fiscal year; both properties are virtual so derived models can
 * override them.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.FiscalYear;

public class FiscalYearCreateRequestApiModel
{
    public virtual long FiscalYearId { get; set; }
    public virtual string Name { get; set; }
}
