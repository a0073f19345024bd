/*
 * Contract for creating fiscal years and changing one's current, open/closed and active state by
 * id.
 */
namespace Crystal.Account.FiscalYearFeature;

public interface FiscalYearServiceInterface
{
	Task Create(FiscalYearCreateDto fiscalYear);
	Task MarkAsCurrent(int id);
	Task Open(int id);
	Task Close(int id);
	Task Activate(int id);
	Task Deactivate(int id);
}
