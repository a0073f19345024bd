/*
 * Route strings for the account module, all built as compile-time constants from ModuleSegment.
 * ModuleSegment has no trailing slash, so every suffix starts with "/". Interpolated constants use
 * doubled braces to emit literal route placeholders, so LedgerActivate becomes
 * "/Account/api/ledger/{ledgerId}/activate". Because these are const, callers in other assemblies
 * copy the values in when they compile, so a changed path reaches them only after they are
 * rebuilt.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class AccountEndPoint
    {
        // Dashboard
        public const string ModuleSegment = "/Account/api";
        public const string AccountDashboard = ModuleSegment + "/dashboard";
        public const string SummaryData = ModuleSegment + "/dashboard/summary-data";

        //LedgerGroup
        public const string LedgerGroupBaseEndPoint = ModuleSegment + "/LedgerGroup";

        //Journal
        public const string JournalBaseEndPoint = ModuleSegment + "/journal";

        //Ledger
        public const string LedgerBaseEndPoint = ModuleSegment + "/ledger";

        /// <summary>
        /// Holds the same text as the {ledgerId} segment in the ledger routes below. Those routes
        /// spell the braces out themselves rather than use this constant, so editing it does not
        /// change them.
        /// </summary>
        public const string LedgerIdName = "{ledgerId}";
        public const string LedgerActivate = $"{LedgerBaseEndPoint}/{{ledgerId}}/activate";
        public const string LedgerDeactivate = $"{LedgerBaseEndPoint}/{{ledgerId}}/deactivate";
        public const string LedgerGetById = $"{LedgerBaseEndPoint}/get-by-id/{{ledgerId}}";
        public const string LedgerGetFiscalYears = $"{LedgerBaseEndPoint}/get-fiscal-years";
        /// <summary>
        /// Resolves to "/Account/api/ledger/{ledgerId}/balance", so a caller fills the ledger id in
        /// the middle segment.
        /// </summary>
        public const string LedgerBalanceEndPoint = $"{LedgerBaseEndPoint}/{{ledgerId}}/balance";
        public const string LedgerGetAllLedgerExceptBankAndCashEndPoint = $"{LedgerBaseEndPoint}/getAllLedgerExceptBankAndCash";
        public const string LedgerGetAllLedgerExceptPurchaseEndPoint = $"{LedgerBaseEndPoint}/getAllLedgerExceptPurchase";
        public const string LedgerGetAllLedgerExceptPurchaseReturnEndPoint = $"{LedgerBaseEndPoint}/getAllLedgerExceptPurchaseReturn";
        public const string LedgerGetAllLedgerExceptSalesEndPoint = $"{LedgerBaseEndPoint}/getAllLedgerExceptSales";
        public const string LedgerGetAllLedgerExceptSalesReturnEndPoint = $"{LedgerBaseEndPoint}/getAllLedgerExceptSalesReturn";
        public const string GetAllLedger = $"{LedgerBaseEndPoint}/getAllLedger";

        //Transaction
        public const string TransactionBaseEndPoint = ModuleSegment + "/transaction";
        /// <summary>
        /// Holds the same "{id}" text as DayBookIdName and FiscalYearIdName. Each route that uses
        /// it writes the braces itself.
        /// </summary>
        public const string TransactionIdName = "{id}";
        public const string GetSingleTransaction = $"{TransactionBaseEndPoint}/{{id}}";

        // DayBook

        public const string DayBookBaseEndPoint = ModuleSegment + "/day-book";
        public const string DayBookIdName = "{id}";
        public const string GetSingleDayBook = $"{DayBookBaseEndPoint}/{{id}}";


        public const string LedgerStatementBaseEndPoint = ModuleSegment + "/ledger-statement";

        // Trial Balance
        public const string TrialBalanceBaseEndPoint = ModuleSegment + "/trial-balance";
        /// <summary>
        /// Appends "/details" to the trial balance base, giving
        /// "/Account/api/trial-balance/details". The profit and loss and balance sheet detail
        /// routes follow the same pattern.
        /// </summary>
        public const string TrialBalanceDetailsEndPoint = $"{TrialBalanceBaseEndPoint}/details";
        // ProfitAndLoss
        public const string ProfitAndLossBaseEndPoint = ModuleSegment + "/profit-and-loss";
        public const string ProfitAndLossDetailsEndPoint = $"{ProfitAndLossBaseEndPoint}/details";
        // BalanceSheet
        public const string BalanceSheetBaseEndPoint = ModuleSegment + "/balance-sheet";
        public const string BalanceSheetDetailsEndPoint = $"{BalanceSheetBaseEndPoint}/details";

        public const string FiscalYearBaseEndPoint = ModuleSegment + "/fiscal-year";
        public const string FiscalYearIdName = "{id}";
        /// <summary>
        /// Fiscal year actions share the shape base/{id}/action, so activate becomes
        /// "/Account/api/fiscal-year/{id}/activate". Open, close and mark-as-current follow the
        /// same shape.
        /// </summary>
        public const string FiscalYearActivate = $"{FiscalYearBaseEndPoint}/{{id}}/activate";
        public const string FiscalYearDeactivate = $"{FiscalYearBaseEndPoint}/{{id}}/deactivate";

        public const string FiscalYearOpen = $"{FiscalYearBaseEndPoint}/{{id}}/open";
        public const string FiscalYearClose = $"{FiscalYearBaseEndPoint}/{{id}}/close";
        public const string FiscalYearMarkAsCurrent = $"{FiscalYearBaseEndPoint}/{{id}}/mark-as-current";

        public const string AccountOpeningSetupBaseEndPoint = ModuleSegment + "/account-opening-setup";
    }
}
