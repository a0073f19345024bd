/*
 * Fiscal year as returned to callers. It has a long id, and its name, open status, status, current
 * flag and year are all strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.FiscalYear
{
    public class FiscalYearResponseApiModel
    {
        public long FiscalYearId { get; set; }
        public string Name { get; set; } = null!;
        public string OpenStatus { get; set; } = null!;
        public string Status { get; set; } = null!;
        public string IsCurrent { get; set; } = null!;
        public string FiscalYear { get; set; } = null!;
    }
}
