/*
 * Collects relative paths for the sales module API. Most constants and builders sit under the
 * "/Sales/api/" prefix, but the purchase-return and sales-return bases start at "/api/sales/"
 * instead. Templates that contain {id} are left for callers to fill, while the methods insert ids
 * and query values directly.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class SalesEndPoint
    {
        // Module segment for proxy mapping
        public const string ModuleSegment = "/Sales/api/";

        //Sales Endpoints
        public const string SalesBaseEndPoint = $"{ModuleSegment}sales";
        /// <summary>
        /// Values are interpolated as given, without URL encoding: fromDate "a", toDate "b", page 2
        /// and size 20 give
        /// "/Sales/api/invoice?fromDate=a&amp;toDate=b&amp;pageNumber=2&amp;pageSize=20". It builds
        /// on SalesInvoiceEndPoint, which is declared further down.
        /// </summary>
        public static string SalesInvoicesByPageNumberAndPageSize(string fromDate, string toDate, long pageNumber, long pageSize)
            => $"{SalesInvoiceEndPoint}?fromDate={fromDate}&toDate={toDate}&pageNumber={pageNumber}&pageSize={pageSize}";

        public static string SalesInvoicePrintEndPoint(long invoiceId) => $"{ModuleSegment}invoice/{invoiceId}/print";
        public static string SalesInvoiceGetByIdEndPoint(long invoiceId) => $"{ModuleSegment}invoice/{invoiceId}";


        //Sales Area Endpoints
        public const string SalesAreaBaseEndPoint = $"{ModuleSegment}sales-area";

        //Customer Endpoints
        public const string CustomerBaseEndPoint = $"{ModuleSegment}customer";

        //Sales Section Endpoints
        public const string SalesSectionEndPoint = $"{ModuleSegment}sales-section";

        //Sales Agent Endpoints
        public const string SalesAgentBaseEndPoint = $"{ModuleSegment}sales-agents";
        /// <summary>
        /// The doubled braces in the next two interpolated constants produce a literal "{id}",
        /// which matches this placeholder name.
        /// </summary>
        public const string SalesAgentIdName = "{id}";
        public const string SalesAgentActivateEndPoint = $"{ModuleSegment}sales-agents/{{id}}/activate";
        public const string SalesAgentDeactivateEndPoint = $"{ModuleSegment}sales-agents/{{id}}/deactivate";

        //Payment Endpoints
        public const string DuePaymentBaseEndPoint = $"{ModuleSegment}sales-due-payment";
        public const string SalesPaymentMethodsEndPoint = $"{ModuleSegment}sales-payment-method";

        //Sales Order Endpoints
        public const string SalesOrderBaseEndPoint = $"{ModuleSegment}order";

        //Sales Invoice Endpoints
        public const string SalesInvoiceEndPoint = $"{ModuleSegment}invoice";
        public const string SalesInvoiceCancelEndpoint = $"{ModuleSegment}invoice/cancel";

        //Vendor related Endpoints
        public const string VendorBaseEndPoint = $"{ModuleSegment}vendor";
        /// <summary>
        /// Built by concatenation: id 5 gives "/Sales/api/vendor/5/activate".
        /// </summary>
        public static string VendorActivateEndPoint(long id) => VendorBaseEndPoint + $"/{id}/activate";
        public static string VendorDeactivateEndPoint(long id) => VendorBaseEndPoint + $"/{id}/deactivate";

        // Sales Shift Endpoints
        public const string SalesShiftBaseEndPoint = $"{ModuleSegment}employee-shift";
        /// <summary>
        /// Id 3 gives "/Sales/api/employee-shift/3/branch"; the close path puts "close" before the
        /// id, giving "/Sales/api/employee-shift/close/3/branch".
        /// </summary>
        public static string GetCurrentSalesShiftEndPoint(long branchId) => $"{SalesShiftBaseEndPoint}/{branchId}/branch";
        public static string CloseSalesShiftEndPoint(long branchId) => $"{ModuleSegment}employee-shift/close/{branchId}/branch";

        //Purchase Return related EndPoint
        public const string PurchaseReturnBaseEndPoint = "/api/sales/purchase-return/";
        /// <summary>
        /// The base ends with a slash, so id 9 gives "/api/sales/purchase-return/9/cancel"; this
        /// path has no module prefix.
        /// </summary>
        public static string PurchaseReturnCancelEndPoint(long purchaseReturnId) => $"{PurchaseReturnBaseEndPoint}{purchaseReturnId}/cancel";


        //Sales Return related Endpoints
        public const string SalesReturnBaseEndPoint = "/api/sales/sales-return/";
        /// <summary>
        /// Has the same shape as the purchase-return path: id 9 gives
        /// "/api/sales/sales-return/9/cancel".
        /// </summary>
        public static string SalesReturnCancelEndPoint(long salesReturnId) => $"{SalesReturnBaseEndPoint}{salesReturnId}/cancel";
    }
}
