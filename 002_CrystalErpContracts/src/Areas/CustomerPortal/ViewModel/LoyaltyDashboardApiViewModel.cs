/*
 * Holds three nullable loyalty point totals for a dashboard; null means no value was supplied.
 */
namespace Crystal.Erp.Areas.CustomerPortal.ViewModel;
public class LoyaltyDashboardApiViewModel
{
    public decimal? TotalPoints { get; set; }
    public decimal? UsedPoints { get; set; }
    public decimal? RemainingPoints { get; set; }
}
