/*
 * Summary figures for the account dashboard. It holds two counts as long values and eight decimal
 * amounts: cash, bank, receivables, payables, assets, liability, expenses and income.
 */
namespace Crystal.Erp.Contracts.ApiModel.Account.Dashboard
{
    public class DashboardSummaryApiModel
    {
        public long TotalAccountTypes { get; set; }
        public long TotalAccountGroups { get; set; }

        public decimal CashBalance { get; set; }
        public decimal BankBalance { get; set; }
        public decimal TotalReceivables { get; set; }
        public decimal TotalPayables { get; set; }
        public decimal TotalAssetsAmount { get; set; }
        public decimal TotalLiabilityAmount { get; set; }
        public decimal TotalExpensesAmount { get; set; }
        public decimal TotalIncomeAmount { get; set; }
    }
}
