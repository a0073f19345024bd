/*
 * Request to create a fiscal year, naming the selected year as a string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.FiscalYear
{
    public class FiscalYearCreateRequestApiModel
    {
        public string SelectedFiscalYear { get; set; }
    }
}
