/*
 * Reuses the inherited Name; its own int FiscalYearId hides the inherited long one.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.FiscalYear;

public class FiscalYearUpdateRequestApiModel : FiscalYearCreateRequestApiModel
{
    public int FiscalYearId { get; set; }
}
