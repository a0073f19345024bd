/*
 * Holds the relative URL paths of the restaurant module's web API as string constants, plus static
 * helpers that turn them into concrete request paths. Most paths are built on ModuleSegment, but a
 * few sit under other roots such as /RestaurantOnline/api or /api, so changing ModuleSegment does
 * not move those. Templates mark a path parameter as a braced token like {orderId}, and a matching
 * name constant holds that same token. The helpers either swap the token for a number with
 * string.Replace or append query parameters through interpolation. The class keeps no state, so
 * every helper's result depends only on its arguments.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class RestaurantEndPoint
    {       

        #region BASE ENDPOINT
        /// <summary>
        /// Ends with a slash, so constants built on it append their segment with no leading slash.
        /// For example, ModuleSegment + "customer" gives "/Restaurant/api/customer".
        /// </summary>
        public const string ModuleSegment = "/Restaurant/api/";
        /// <summary>
        /// Concatenating a null long? adds nothing, so a null cid gives "/Restaurant/api/customer/"
        /// and a cid of 15 gives "/Restaurant/api/customer/15".
        /// </summary>
        public static string GetSingleCustomer(long? cid) => "/Restaurant/api/customer/" + cid;
        /// <summary>
        /// Rooted at /RestaurantOnline/api rather than ModuleSegment, so it does not follow changes
        /// to the module prefix.
        /// </summary>
        public const string RestaurantBranch = "/RestaurantOnline/api/branches";
        #endregion
        #region RestaurantDashboard


        /// <summary>
        /// Has no trailing slash, so each dashboard constant below adds its own leading slash. For
        /// example, GetMonthlyReport becomes "/Restaurant/api/dashboard/monthly-report".
        /// </summary>
        public const string RestaurantDashboard = ModuleSegment + "dashboard";
        //Restaurant dashboard
        public const string GetSalesDaySalesGraphData = RestaurantDashboard + "/get-sales-day-sales-graph-data";
        public const string GetBusinessDaySalesGraphData = RestaurantDashboard + "/get-business-day-sales-graph-data";
        public const string GetMonthlyReport = RestaurantDashboard + "/monthly-report";
        public const string GetLifeTimeReport = RestaurantDashboard + "/lifetime-report";
        public const string GetOverallReport = RestaurantDashboard + "/overall";
        public const string GetTodaySalesData = RestaurantDashboard + "/today-sales";
        public const string GetBusinessSales = RestaurantDashboard + "/business-sales";
        public const string GetSummaryData = RestaurantDashboard + "/get-summary-data";

        /// <summary>
        /// Starts at /api rather than the module prefix, unlike the other dashboard-region paths.
        /// </summary>
        public const string RestaurantDuePaymentEndpoint = "/api/old-bill-payment/pay";
        #endregion
        #region RestaurantBusinessDay    
        /// <summary>
        /// Only the base path is defined for business days, so callers append any further segments
        /// or query themselves.
        /// </summary>
        public const string RestaurantBusinessDayBaseEndPoint = ModuleSegment + "restaurant-business-day";
        #endregion
        #region Customer
        public const string CustomerBaseEndPoint = ModuleSegment + "customer";
        /// <summary>
        /// The token used in the customer templates below. A caller fills it with something like
        /// CustomerActivateEndPoint.Replace(CustomerIdName, "8"), which gives
        /// "/Restaurant/api/customer/8/activate".
        /// </summary>
        public const string CustomerIdName = "{customerId}";
        public const string CustomerActivateEndPoint = ModuleSegment + "customer" + "/{customerId}" + "/activate";
        public const string CustomerDeactivateEndPoint = ModuleSegment + "customer" + "/{customerId}" + "/deactivate";
        /// <summary>
        /// A fixed path with no {customerId}, so it targets the customer collection as a whole.
        /// </summary>
        public const string ExportToPdf = ModuleSegment + "customer/export-to-pdf";
        public const string GetInvoices = ModuleSegment + "customer" + "/{customerId}" + "/get-invoices";
        public const string GetProfile = ModuleSegment + "customer" + "/{customerId}" + "/get-profile";
        public const string GetOpening = ModuleSegment + "customer" + "/{customerId}" + "/get-opening";
        /// <summary>
        /// Takes no id in the path, so the customer to update must be sent another way, such as in
        /// the request body.
        /// </summary>
        public const string UpdateOpening = ModuleSegment + "customer" + "/update-opening";
        /// <summary>
        /// Uses the same {customerId} token as the other customer templates, so the same Replace
        /// call with CustomerIdName fills it.
        /// </summary>
        public const string CustomerTotalDueEndPoint = ModuleSegment + "customer/{customerId}" + "/total-due";

        //Customer Due Report
        public const string CustomerDueReportBaseEndPoint = $"{ModuleSegment}customer-due-report";
        /// <summary>
        /// Interpolation holes here are constants, so the whole interpolated string is a
        /// compile-time constant and can be declared const.
        /// </summary>
        public const string CustomerDueSendAsEmailForAll = $"{ModuleSegment}customer-due-report/send-as-email";
        /// <summary>
        /// The doubled braces are escapes inside the interpolated string, so the stored value keeps
        /// a single-brace {customerId} token. That makes it
        /// "/Restaurant/api/customer-due-report/{customerId}/email", which matches CustomerIdName.
        /// </summary>
        public const string CustomerDueSendAsEmailForCustomer = $"{ModuleSegment}customer-due-report/{{customerId}}/email";
        public const string CustomerDueSendAsSmsForCustomer = $"{ModuleSegment}customer-due-report/{{customerId}}/sms";
        /// <summary>
        /// The per-customer SMS path differs from this one only by the {customerId} segment, so the
        /// two must not be confused when picking a target.
        /// </summary>
        public const string CustomerDueSendAsSmsForAll = $"{ModuleSegment}customer-due-report/sms";

        //Due Payment 
        public const string DuePaymentBaseEndPoint = ModuleSegment + "due-payment";
        #endregion
        #region Non Chargeable Type
        public const string NonChargeableTypeBaseEndPoint = $"{ModuleSegment}non-chargeable-type";
        /// <summary>
        /// Matches the single-brace token left by the escaped {{nonChargeableTypeId}} in the two
        /// templates below, so Replace with this constant fills them.
        /// </summary>
        public const string NonChargeableTypeIdName = "{nonChargeableTypeId}";
        public const string NonChargeableTypeActivateEndPoint = $"{ModuleSegment}non-chargeable-type/{{nonChargeableTypeId}}/activate";
        public const string NonChargeableTypeDeactivateEndPoint = $"{ModuleSegment}non-chargeable-type/{{nonChargeableTypeId}}/deactivate";
        #endregion
        #region Invoice
        /// <summary>
        /// Rooted at /api/restaurant, a different root from the /Restaurant/api invoice paths
        /// below.
        /// </summary>
        public const string RestaurantInvoiceListUrl = "/api/restaurant/invoices";

        /// <summary>
        /// Builds the invoice path from invoiceId alone. For example, 42 gives
        /// "/Restaurant/api/invoice/42".
        /// </summary>
        public static string GetRestaurantInvoice(long invoiceId, long? branchId)
        {
            return $"/Restaurant/api/invoice/{invoiceId}";
        }

        /// <summary>
        /// Shares the /api/restaurant root with RestaurantInvoiceListUrl, not the module prefix.
        /// </summary>
        public const string RestaurantInvoiceCancelUrl = "/api/restaurant/invoices/cancel";
        public const string RestaurantInvoiceEndPoint = "/Restaurant/api/invoice";
        /// <summary>
        /// Written out in full rather than built from RestaurantInvoiceEndPoint, so editing that
        /// constant does not change this one.
        /// </summary>
        public const string RestaurantInvoiceSingleEndPoint = "/Restaurant/api/invoice/{invoiceId}";
        public const string RestaurantInvoiceCancelEndpoint = "/Restaurant/api/invoice/{invoiceId}/cancel";
        public const string RestaurantInvoicePrintEndPoint = RestaurantInvoiceEndPoint + "/{invoiceId}/print";
        /// <summary>
        /// InvoiceIdName is declared much further down, but const fields can be referenced in any
        /// order within the class. For example, 42 gives "/Restaurant/api/invoice/42/print".
        /// </summary>
        public static string RestaurntInvoicePrint(long invoiceId) => RestaurantInvoicePrintEndPoint.Replace(InvoiceIdName, invoiceId.ToString());
        /// <summary>
        /// Holds the {invoiceId} token, so it can be filled with InvoiceIdName the same way as the
        /// print path.
        /// </summary>
        public const string RestaurantGetInvoiceDetails = RestaurantInvoiceEndPoint + "/{invoiceId}/invoice-details";

        #endregion
        #region Payment Method
        public const string RestaurantPaymentMethodBaseEndPoint = $"{ModuleSegment}payment-method";
        /// <summary>
        /// The query string is part of the constant. Extra parameters therefore have to be joined
        /// with '&amp;', not '?'.
        /// </summary>
        public const string ActiveRestaurantPaymentMethod = $"{ModuleSegment}payment-method?status=active";
        /// <summary>
        /// This "{id}" token is also used by several other regions. A Replace with any of those
        /// name constants fills whichever template it is applied to.
        /// </summary>
        public const string RestaurantPaymentMethodIdName = "{id}";
        public const string RestaurantPaymentMethodActivateEndPoint = $"{ModuleSegment}payment-method/{{id}}/activate";
        public const string RestaurantPaymentMethodDeactivateEndPoint = $"{ModuleSegment}payment-method/{{id}}/deactivate";
        #endregion

        #region  Recipe

        /// <summary>
        /// Only the base path is defined for recipes here; recipe items and menu-item recipes have
        /// their own regions further down.
        /// </summary>
        public const string RecipeBaseEndPoint = ModuleSegment + "recipe";

        //Restaurant User
        public const string RestaurantUserBaseEndPoint = $"{ModuleSegment}restaurant-user";

        #endregion
        #region Send Email To Customer Setting    
        /// <summary>
        /// Like the other "{id}" regions, the activate and deactivate templates below hold a
        /// single-brace {id} after their escapes are resolved.
        /// </summary>
        public const string RestaurantSendEmailToCustomerSettingBaseEndPoint = $"{ModuleSegment}send-email-to-customer-setting";
        public const string RestaurantSendEmailToCustomerSettingIdName = "{id}";
        public const string RestaurantSendEmailToCustomerSettingActivateEndPoint = $"{ModuleSegment}send-email-to-customer-setting/{{id}}/activate";
        public const string RestaurantSendEmailToCustomerSettingDeactivateEndPoint = $"{ModuleSegment}send-email-to-customer-setting/{{id}}/deactivate";
        #endregion
        #region Restaurant Customer Statement
        public const string RestaurantCustomerStatementBaseEndPoint = ModuleSegment + "customer-statement";

        /// <summary>
        /// Builds a query for one customer, for example id 3 gives
        /// "/Restaurant/api/customer-statement?customerId=3".
        /// </summary>
        public static string GetRestaurantCustomerStatementBaseEndPoint(long id) => $"{RestaurantCustomerStatementBaseEndPoint}?customerId={id}";

        /// <summary>
        /// The date strings go into the query unchanged and unencoded, so callers must already pass
        /// them in the form the server parses. For example, (3, "2020-01-01", "2020-01-31") appends
        /// "&amp;fromDate=2020-01-01&amp;toDate=2020-01-31".
        /// </summary>
        public static string GetRestaurantCustomerStatementBaseEndPoint(long id, string fromDate, string toDate) => $"{RestaurantCustomerStatementBaseEndPoint}?customerId={id}&fromDate={fromDate}&toDate={toDate}";
        #endregion
        #region RestaurantArea
        /// <summary>
        /// The area templates use a {guId} token rather than a numeric id name, so callers replace
        /// it with whatever identifier string the area uses.
        /// </summary>
        public const string RestaurantAreaGuIdSegment = "{guId}";
        public const string RestaurantAreaBaseEndPoint = $"{ModuleSegment}restaurant-area";
        public const string RestaurantAreaActivateEndPoint = $"{ModuleSegment}restaurant-area/{{guId}}/activate";
        public const string RestaurantAreaDeactivateEndPoint = $"{ModuleSegment}restaurant-area/{{guId}}/deactivate";

        #endregion
        #region 

        public const string RestaurantKotBaseEndPoint = $"{ModuleSegment}kot";
        /// <summary>
        /// Holds "{kotId}", the token in the KOT-state templates below. This is different from
        /// KotIdName ("{kotNo}") in the Order region, so each token only fills its own templates.
        /// </summary>
        public const string KotId = "{kotId}";
        public const string MarkKotAsPreparationStarted = RestaurantKotBaseEndPoint + "/{kotId}/mark-kot-as-preparation-started";
        public const string MarkKotAsReady = RestaurantKotBaseEndPoint + "/{kotId}/mark-kot-as-ready";
        public const string MarkKotAsCancelled = RestaurantKotBaseEndPoint + "/{kotId}/mark-kot-as-cancelled";
        /// <summary>
        /// Built as ModuleSegment + "kot/kot/...", so the path has two kot segments rather than
        /// extending RestaurantKotBaseEndPoint.
        /// </summary>
        public const string GetKotDetails = ModuleSegment + "kot/kot/{kotId}/details";

        #endregion
        #region Table Group
        public const string TableGroupBaseEndPoint = ModuleSegment + "table-group";
        /// <summary>
        /// The token used by the table-group activate, deactivate and branch templates.
        /// GetTableGroupActivateUrl applies it to the activate template.
        /// </summary>
        public const string TableGroupIdName = "{tableGroupId}";
        public const string TableGroupActivateEndPoint = ModuleSegment + "table-group/{tableGroupId}/activate";
        public const string TableGroupDeactivateEndPoint = ModuleSegment + "table-group/{tableGroupId}/deactivate";
        /// <summary>
        /// Carries no id, so the positions being changed must travel outside the path.
        /// </summary>
        public const string TableGroupUpdatePositionEndPoint = ModuleSegment + "table-group/update-position";
        /// <summary>
        /// Contains {tableGroupId}, so it is filled with TableGroupIdName the same way as the
        /// activate and deactivate templates.
        /// </summary>
        public const string TableGroup = ModuleSegment + "table-group/{tableGroupId}/branch";

        #endregion

        #region Table
        public const string TableBaseEndPoint = ModuleSegment + "table";
        public const string TableIdName = "{tableId}";
        public const string TableActivateEndPoint = $"{ModuleSegment}table/{{tableId}}/activate";
        public const string TableDeactivateEndPoint = $"{ModuleSegment}table/{{tableId}}/deactivate";
        /// <summary>
        /// A plain constant path built from ModuleSegment, giving "/Restaurant/api/order/table".
        /// GetOpenTableOrder below extends it.
        /// </summary>
        public const string TableOrderBase = RestaurantEndPoint.ModuleSegment + "order/table";

        /// <summary>
        /// Swaps the {tableGroupId} token for the id. For example, 7 gives
        /// "/Restaurant/api/table-group/7/activate".
        /// </summary>
        public static string GetTableGroupActivateUrl(int id) 
            => TableGroupActivateEndPoint!.Replace(TableGroupIdName, id.ToString());
        /// <summary>
        /// Despite the parameter name, id goes into the branchId query parameter. The status
        /// parameter is always present, so the default empty status gives
        /// "...?branchId=2&amp;status=".
        /// </summary>
        public static string GetTableGroupUrl(int id, string status = "") 
            => $"{TableGroupBaseEndPoint}?branchId={id}&status={status}";
        /// <summary>
        /// Appends the table id and "/open" to TableOrderBase. For example, 12 gives
        /// "/Restaurant/api/order/table/12/open".
        /// </summary>
        public static string GetOpenTableOrder(long tableId) => RestaurantEndPoint.TableOrderBase + "/" + tableId + "/open";

        #endregion

        #region Fiscal Year
        /// <summary>
        /// The token used by the open, close and mark-as-current templates below. No helper here
        /// fills them, so callers use Replace with this constant.
        /// </summary>
        public const string FiscalYearIdSegment = "{fiscalYearId}";
        public const string FiscalYearBaseEndPoint = RestaurantEndPoint.ModuleSegment + "fiscal-year";
        public const string FiscalYearOpenEndPoint = FiscalYearBaseEndPoint + "/{fiscalYearId}/open";
        public const string FiscalYearCloseEndPoint = FiscalYearBaseEndPoint + "/{fiscalYearId}/close";
        public const string FiscalYearMarkAsCurrentEndPoint = FiscalYearBaseEndPoint + "/{fiscalYearId}/markascurrent";

        #endregion

        #region Order Item Cancellation Request    
        /// <summary>
        /// Built on ModuleSegment with interpolation. The approve and reject templates escape their
        /// braces to keep a literal {orderItemCancellationRequestId} token.
        /// </summary>
        public const string OrderItemCancellationRequestBaseEndPoint = $"{ModuleSegment}order-item-cancellation-request";
        public const string OrderItemCancellationRequestIdSegment = "{orderItemCancellationRequestId}";
        public const string OrderItemCancellationRequestApprove = $"{ModuleSegment}order-item-cancellation-request/{{orderItemCancellationRequestId}}/approve";
        public const string OrderItemCancellationRequestReject = $"{ModuleSegment}order-item-cancellation-request/{{orderItemCancellationRequestId}}/reject";
        /// <summary>
        /// Swaps the request id into the approve template. For example, 9 gives
        /// "/Restaurant/api/order-item-cancellation-request/9/approve".
        /// </summary>
        public static string GetOrderItemCancellationRequestApproveEndPoint(long id) => OrderItemCancellationRequestApprove.Replace(OrderItemCancellationRequestIdSegment, id.ToString());
        /// <summary>
        /// Mirrors the approve helper on the reject template, so both depend on
        /// OrderItemCancellationRequestIdSegment matching the token text exactly.
        /// </summary>
        public static string GetOrderItemCancellationRequestRejectEndPoint(long id) => OrderItemCancellationRequestReject.Replace(OrderItemCancellationRequestIdSegment, id.ToString());
        #endregion

        #region Non Chargeable Checkout Approval Request
        public const string NonChargeableCheckoutApprovalRequestBaseEndPoint = ModuleSegment + "non-chargeable-checkout-approval-request";
        public const string NonChargeableCheckoutApprovalRequestIdSegment = "{nonChargeableCheckoutApprovalRequestId}";
        public const string NonChargeableCheckoutApprovalRequestApprove = $"{ModuleSegment}non-chargeable-checkout-approval-request/{{nonChargeableCheckoutApprovalRequestId}}/approve";
        public const string NonChargeableCheckoutApprovalRequestReject = $"{ModuleSegment}non-chargeable-checkout-approval-request/{{nonChargeableCheckoutApprovalRequestId}}/reject";
        /// <summary>
        /// The status is appended unencoded, and the default empty string still leaves "?status="
        /// on the path.
        /// </summary>
        public static string NonChargeableCheckoutApprovalRequestList(string status = "") => ModuleSegment + "non-chargeable-checkout-approval-request" + "?status=" + status;
        /// <summary>
        /// Fills the approve template. For example, 5 gives
        /// "/Restaurant/api/non-chargeable-checkout-approval-request/5/approve".
        /// </summary>
        public static string NonChargeableCheckoutApprovalUrl(long id) => NonChargeableCheckoutApprovalRequestApprove.Replace(NonChargeableCheckoutApprovalRequestIdSegment, id.ToString());
        /// <summary>
        /// Same substitution as the approval helper, applied to the reject template.
        /// </summary>
        public static string NonChargeableCheckoutRejectUrl(long id) => NonChargeableCheckoutApprovalRequestReject.Replace(NonChargeableCheckoutApprovalRequestIdSegment, id.ToString());
        #endregion

        #region Restaurant Section
        public const string RestaurantSectionBaseEndPoint = $"{ModuleSegment}section";
        /// <summary>
        /// Another "{id}" token, matching the escaped {{id}} in the section activate and deactivate
        /// templates.
        /// </summary>
        public const string RestaurantSectionIdName = "{id}";
        public const string RestaurantSectionActivateEndPoint = $"{ModuleSegment}section/{{id}}/activate";
        public const string RestaurantSectionDeactivateEndPoint = $"{ModuleSegment}section/{{id}}/deactivate";
        #endregion

        #region Menu Group
        public const string MenuGroupBaseEndPoint = ModuleSegment + "menu-group";
        public const string MenuGroupIdName = "{menuGroupId}";
        public const string MenuGroupActivateEndPoint = ModuleSegment + "menu-group/{menuGroupId}/activate";
        public const string MenuGroupDeactivateEndPoint = ModuleSegment + "menu-group/{menuGroupId}/deactivate";
        /// <summary>
        /// Takes no id in the path, like the other update-position endpoints.
        /// </summary>
        public const string MenuGroupPositionUpdateEndPoint = ModuleSegment + "menu-group/update-position";
        
        /// <summary>
        /// Always starts with "?" and then adds each filter that is given. For example, ("active",
        /// 4) gives "/Restaurant/api/menu-group?status=active&amp;sectionId=4", and calling it with
        /// no arguments gives "/Restaurant/api/menu-group?".
        /// </summary>
        public static string GetMenuGroupUrl(string? status = null, long? sectionId = null) {
            string result = $"{MenuGroupBaseEndPoint}?";
            if (status is not null)
                result += $"status={status}";
            // A null sectionId adds nothing. Any value, including 0, adds the &sectionId
            // parameter.
            if (sectionId.HasValue)
                result += $"&sectionId={sectionId}";
            return result;
        }

        #endregion
        #region Menu Item
        public const string MenuItemBaseEndPoint = $"{ModuleSegment}menu-item";
        /// <summary>
        /// The token in the mark and unmark as complementary templates below. The /api/menu-items
        /// helpers at the end of the class use a different root and take the id directly.
        /// </summary>
        public const string MenuItemIdName = "{menuItemId}";
        public const string MenuItemUpdatePosition = $"{ModuleSegment}menu-item/update-position";
        public const string MenuItemMarkAsComplementaryEndPoint = $"{ModuleSegment}menu-item/{{menuItemId}}/mark-as-complementary";
        public const string MenuItemUnmarkAsComplementaryEndPoint = $"{ModuleSegment}menu-item/{{menuItemId}}/unmark-as-complementary";


        /// <summary>
        /// branchId is always written, and a null value leaves "branchId=" empty. The section
        /// parameter comes before the category one.
        /// </summary>
        public static string GetMenuItems(long? branchId, long categoryId, long sectionId = -1)
        {
            string result = $"{MenuItemBaseEndPoint}?branchId={branchId}";


            // -1 is the default that means "no section filter". Any other value, including 0, is
            // added to the query.
            if (sectionId != -1)
                result += $"&sectionId={sectionId}";

            // Only positive category ids are added. For example, (5, 3, 2) gives
            // "/Restaurant/api/menu-item?branchId=5&sectionId=2&categoryId=3", and (5, 0) gives
            // "/Restaurant/api/menu-item?branchId=5".
            if (categoryId > 0)
                result += $"&categoryId={categoryId}";

            return result;
        }
        #endregion
        #region Branch Menu Item
        public const string BranchMenuItemBaseEndPoint = ModuleSegment + "branch-menu-item";
        /// <summary>
        /// Fills the activate, deactivate and single-rate templates. The multiple-rate path has no
        /// token.
        /// </summary>
        public const string BranchMenuItemIdName = "{branchMenuItemId}";
        public const string BranchMenuItemActivateEndPoint = ModuleSegment + "branch-menu-item/{branchMenuItemId}/activate";
        public const string BranchMenuItemDeactivateEndPoint = ModuleSegment + "branch-menu-item/{branchMenuItemId}/deactivate";
        public const string BranchMenuItemUpdateSingleRate = ModuleSegment + "branch-menu-item/{branchMenuItemId}/update-rate";
        public const string BranchMenuItemUpdateMultipleRate = ModuleSegment + "branch-menu-item/update-multiple-rate";
        #endregion

        #region Menu Course
        public const string MenuCourseBaseEndPoint = $"{ModuleSegment}menu-course";
        public const string MenuCourseIdName = "{menuCourseId}";
        /// <summary>
        /// Uses an escaped interpolated string, while the activate and deactivate lines use
        /// concatenation. Both produce the same literal {menuCourseId} token.
        /// </summary>
        public const string MenuCourseSingleEndPoint = $"{ModuleSegment}menu-course/{{menuCourseId}}";
        public const string MenuCourseActivateEndPoint = ModuleSegment + "menu-course/{menuCourseId}/activate";
        public const string MenuCourseDeactivateEndPoint = ModuleSegment + "menu-course/{menuCourseId}/deactivate";

        #endregion
        #region Send Sms To Customer
        public const string RestaurantSendSmsToCustomerBaseEndPoint = ModuleSegment + "send-sms-to-customer-setup";
        /// <summary>
        /// The token text is "{id}", the same as in other regions, and it matches the activate and
        /// deactivate templates of the send-sms setup.
        /// </summary>
        public const string RestaurantSendSmsToCustomerIdName = "{id}";
        public const string RestaurantSendSmsToCustomerActivatePoint = ModuleSegment + "send-sms-to-customer-setup/{id}/activate";
        public const string RestaurantSendSmsToCustomerDeactivatePoint = ModuleSegment + "send-sms-to-customer-setup/{id}/deactivate";
        #endregion
       
        #region Delivery Area
        public const string DeliveryAreaBaseEndPoint = ModuleSegment + "delivery-area";
        /// <summary>
        /// Fills the delivery-area activate and deactivate templates with string.Replace.
        /// </summary>
        public const string DeliveryAreaIdName = "{deliveryAreaId}";
        public const string DeliveryAreaActivateEndPoint = ModuleSegment + "delivery-area/{deliveryAreaId}/activate";
        public const string DeliveryAreaDeactivateEndPoint = ModuleSegment + "delivery-area/{deliveryAreaId}/deactivate";
        #endregion
        #region Delivery Agent
        public const string DeliveryAgentBaseEndPoint = ModuleSegment + "delivery-agent";
        public const string DeliveryAgentIdName = "{deliveryAgentId}";
        /// <summary>
        /// The single-agent path is the base path plus the {deliveryAgentId} token, so get and
        /// update requests for one agent share it.
        /// </summary>
        public const string DeliveryAgentSingleEndPoint = ModuleSegment + "delivery-agent/{deliveryAgentId}";
        public const string DeliveryAgentActivateEndPoint = ModuleSegment + "delivery-agent/{deliveryAgentId}/activate";
        public const string DeliveryAgentDeactivateEndPoint = ModuleSegment + "delivery-agent/{deliveryAgentId}/deactivate";
        #endregion
        #region CustomerGroup
        /// <summary>
        /// The token in the mark-as-default template. The path segment there is camel-cased as
        /// markAsDefault, unlike the kebab-case segments elsewhere.
        /// </summary>
        public const string CustomerGroupIdSegment = "{customerGroupId}";
        public const string CustomerGroupBaseEndPoint = $"{ModuleSegment}customer-group";
        public const string CustomerGroupMarkAsDefaultEndPointEndPoint = $"{ModuleSegment}customer-group" + "/{customerGroupId}/markAsDefault";
        /// <summary>
        /// A fixed path with no id, parallel to the customer export-to-pdf path.
        /// </summary>
        public const string CustomerGroupExportToPdf = ModuleSegment + "customer-group/export-to-pdf";

        #endregion
        #region Delivery Failure Reason
        public const string DeliveryFailureReasonBaseEndPoint = ModuleSegment + "delivery-failure-reason";
        /// <summary>
        /// Fills the single, activate and deactivate delivery-failure-reason templates.
        /// </summary>
        public const string DeliveryFailureReasonIdName = "{deliveryFailureReasonId}";
        public const string DeliveryFailureReasonSingleEndPoint = ModuleSegment + "delivery-failure-reason/{deliveryFailureReasonId}";
        public const string DeliveryFailureReasonActivateEndPoint = ModuleSegment + "delivery-failure-reason/{deliveryFailureReasonId}/activate";
        public const string DeliveryFailureReasonDeactivateEndPoint = ModuleSegment + "delivery-failure-reason/{deliveryFailureReasonId}/deactivate";
        #endregion

        #region Order Shift

        public const string OrderShiftBaseEndPoint = ModuleSegment + "order-shift";
        /// <summary>
        /// Despite its name, this holds the placeholder token "{orderShiftId}", not an id value.
        /// The shift helpers below replace it.
        /// </summary>
        public const string OrderShiftId = "{orderShiftId}";
        public const string OrderShiftSingleEndPoint = ModuleSegment + "order-shift/{orderShiftId}";
        public const string OrderShiftRead = ModuleSegment + "order-shift/ordershift-read";
        /// <summary>
        /// For example, 11 gives "/Restaurant/api/order-shift/11".
        /// </summary>
        public static string GetOrderShiftSingleEndPoint(long id) => OrderShiftSingleEndPoint.Replace(OrderShiftId, id.ToString());
        /// <summary>
        /// Puts the filters in the query string. A null branchId leaves "branchId=" empty, and
        /// status defaults to "Open". For example, (2, "u1") gives
        /// "...?branchId=2&amp;userId=u1&amp;status=Open".
        /// </summary>
        public static string GetCurrentRestaurantOrderShift(long? branchId, string userId, string status = "Open") 
            => $"{OrderShiftBaseEndPoint}?branchId={branchId}&userId={userId}&status={status}";

        public const string OrderShiftCloseEndPoint = ModuleSegment + "order-shift/{orderShiftId}/close";
        /// <summary>
        /// For example, 11 gives "/Restaurant/api/order-shift/11/close".
        /// </summary>
        public static string CloseRestaurantOrderShift(long orderShiftId) => OrderShiftCloseEndPoint.Replace(OrderShiftId, orderShiftId.ToString());
        public const string OrderShiftTransferEndPoint = ModuleSegment + "order-shift/{orderShiftId}/transfer";
        /// <summary>
        /// The transfer and print templates have no helper here, so callers replace OrderShiftId
        /// themselves.
        /// </summary>
        public const string OrderShiftPrintEndPoint = ModuleSegment + "order-shift/{orderShiftId}/print";
        #endregion
        #region Phone Order
        public const string PhoneOrderBaseEndPoint = ModuleSegment + "phone-order";
        /// <summary>
        /// Returns the bare phone-order base path with no filter added.
        /// </summary>
        public static string PendingPhoneOrdersEndPoint() => PhoneOrderBaseEndPoint;

        public const string PhoneOrderLogsEndPoint = ModuleSegment + "phone-order/{orderId}/logs";
        /// <summary>
        /// Builds the same shape as PhoneOrderLogsEndPoint by concatenation rather than replacing
        /// {orderId}. For example, 6 gives "/Restaurant/api/phone-order/6/logs".
        /// </summary>
        public static string GetOrderChangeLogEndPoint(long orderId) =>  PhoneOrderBaseEndPoint + "/" + orderId +"/logs";
        #endregion
        #region Order
        public const string OrderBaseEndPoint = ModuleSegment + "order";
        public const string OrderIdName = "{orderId}";
        /// <summary>
        /// Every order-item template in this region holds both {orderId} and {orderItemId}, so
        /// their helpers apply two Replace calls.
        /// </summary>
        public const string OrderItemIdName = "{orderItemId}";
        public const string OrderSingleEndPoint = ModuleSegment + "order/{orderId}";
        /// <summary>
        /// A separate resource path ("order-transfer"), not the per-order transfer template
        /// OrderTransferEndPoint further down.
        /// </summary>
        public const string OrderTransfer = ModuleSegment + "order-transfer";
        public const string OrderDetail = RestaurantEndPoint.ModuleSegment + "order/{orderId}/details";
        public const string GetOrderItemDetails = ModuleSegment + "order/{orderId}" + "/order-items/{orderItemId}";
        /// <summary>
        /// Holds the same value as OrderSingleEndPoint.
        /// </summary>
        public const string Order = ModuleSegment + "order/{orderId}";
        /// <summary>
        /// For example, 20 gives "/Restaurant/api/order/20".
        /// </summary>
        public static string GetOrder(long orderId) => OrderSingleEndPoint.Replace(OrderIdName, orderId.ToString());

        public const string OrderPrintEndPoint = ModuleSegment + "order/{orderId}/print";
        public const string OrderAssignAgentEndPoint = ModuleSegment + "order/{orderId}/assign-agent";
        public const string OrderMarkAsReadyEndPoint = ModuleSegment + "order/{orderId}/mark-as-ready";
        public const string OrderMarkAsOutForDeliveryEndPoint = ModuleSegment + "order/{orderId}/mark-as-out-for-delivery";
        public const string OrderMarkAsDeliveredEndPoint = ModuleSegment + "order/{orderId}/mark-as-delivered";
        public const string OrderMarkAsFailedToDeliverEndPoint = ModuleSegment + "order/{orderId}/mark-as-failed-to-deliver";
        public const string OrderTotalPendingCheckoutAmountEndPoint = ModuleSegment + "order/total-pending-amount";
        /// <summary>
        /// branchId is a string here and is inserted as given.
        /// </summary>
        public static string GetOrderTotalPendingCheckoutAmount(string branchId) => $"{OrderTotalPendingCheckoutAmountEndPoint}?branchId={branchId}";

       
        public const string NonChargeableOrderCheckoutEndPoint = ModuleSegment + "order/{orderId}/non-chargeable-checkout";
        /// <summary>
        /// For example, 20 gives "/Restaurant/api/order/20/non-chargeable-checkout".
        /// </summary>
        public static string GetNonChargeableOrderCheckoutUrl(long orderId) => NonChargeableOrderCheckoutEndPoint.Replace(OrderIdName, orderId.ToString());
        public const string OrderAuthorizeNonChargeableCheckoutEndPoint = ModuleSegment + "order/{orderId}/authorize-non-chargeable-checkout";
        public static string GetOrderAuthorizeNonChargeableCheckoutEndPoint(long orderId) => OrderAuthorizeNonChargeableCheckoutEndPoint.Replace(OrderIdName, orderId.ToString());

        public const string OrderCheckoutEndPoint = ModuleSegment + "order/{orderId}/checkout";
        /// <summary>
        /// For example, 20 gives "/Restaurant/api/order/20/checkout".
        /// </summary>
        public static string GetOrderCheckoutEndPoint(long orderId) => OrderCheckoutEndPoint.Replace(OrderIdName, orderId.ToString());

        public const string OrderAttachCustomerEndPoint = ModuleSegment + "order/{orderId}/attach-customer";
        public const string OrderDetachCustomerEndPoint = ModuleSegment + "order/{orderId}/detach-customer";
        /// <summary>
        /// The attach and detach helpers differ only in their template; each replaces {orderId}
        /// with the given order id.
        /// </summary>
        public static string AttachCustomerToOrder(long orderId) => OrderAttachCustomerEndPoint.Replace(OrderIdName, orderId.ToString());
        public static string DetachCustomerFromOrder(long orderId) => OrderDetachCustomerEndPoint.Replace(OrderIdName, orderId.ToString());

        public const string OrderCancelEndPoint = ModuleSegment + "order/{orderId}/cancel";
        public const string OrderTransferEndPoint = ModuleSegment + "order/{orderId}/transfer";
        /// <summary>
        /// Also used by RestaurntInvoicePrint in the Invoice region. It fills the {invoiceId} token
        /// in the order-path templates below and in the invoice templates.
        /// </summary>
        public const string InvoiceIdName = "{invoiceId}";
        /// <summary>
        /// Sits under the order path but takes an {invoiceId} token, so it is filled with
        /// InvoiceIdName, not OrderIdName.
        /// </summary>
        public const string OrderSendInvoiceEmailOnCheckoutEndPoint = ModuleSegment + "order/{invoiceId}/send-email-on-checkout";
        public const string OrderSendSmsOnCheckoutEndPoint = ModuleSegment + "order/{invoiceId}/send-sms-on-checkout";
        public const string DownloadInvoicePdfEndPoint = ModuleSegment + "order/{invoiceId}/download-invoice-pdf";

        /// <summary>
        /// For example, 42 gives "/Restaurant/api/order/42/download-invoice-pdf".
        /// </summary>
        public static string GetDownloadInvoicePdfEndPoint(long id) => DownloadInvoicePdfEndPoint.Replace(InvoiceIdName, id.ToString());
        public static string GetOrderCancleEndPoint(long orderId) => OrderCancelEndPoint.Replace(OrderIdName, orderId.ToString());
        /// <summary>
        /// Uses the per-order OrderTransferEndPoint template, not the OrderTransfer constant.
        /// </summary>
        public static string GetOrderTranserEndPoint(long orderId) => OrderTransferEndPoint.Replace(OrderIdName, orderId.ToString());
        /// <summary>
        /// These two helpers replace the invoice token, so the id passed in is an invoice id even
        /// though the path starts with order.
        /// </summary>
        public static string GetOrderSendSmsOnCheckoutEndPoint(long id) => OrderSendSmsOnCheckoutEndPoint.Replace(InvoiceIdName, id.ToString());
        public static string GetOrderSendInvoiceEmailOnCheckoutEndPoint(long id) => OrderSendInvoiceEmailOnCheckoutEndPoint.Replace(InvoiceIdName, id.ToString());
      
        public const string OrderItemAddRemarksEndPoint = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/add-remarks";
        /// <summary>
        /// The two tokens are distinct strings, so the order of the Replace calls does not change
        /// the result. For example, (20, 3) gives
        /// "/Restaurant/api/order/20/order-item/3/add-remarks".
        /// </summary>
        public static string GetOrderItemAddRemarksEndPoint(long orderId, long orderItemId) => OrderItemAddRemarksEndPoint.Replace(OrderIdName,orderId.ToString()).Replace(OrderItemIdName,orderItemId.ToString());


        /// <summary>
        /// No helper fills this template or the three item-state templates below, so callers
        /// replace both tokens themselves.
        /// </summary>
        public const string OrderItemMarkAsTakeAwayEndPoint = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/mark-as-takeaway";
       
        public const string OrderItemMarkAsPreparationStarted = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/preparation-started";
        public const string OrderItemMarkAsReady = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/ready";
        public const string OrderItemMarkAsCancelled = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/cancelled";

        public const string OrderItemSplitEndPoint = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/split";
        /// <summary>
        /// For example, (20, 3) gives "/Restaurant/api/order/20/order-item/3/split".
        /// </summary>
        public static string GetOrderItemSplit(long orderId, long orderItemId) => OrderItemSplitEndPoint.Replace(OrderIdName, orderId.ToString()).Replace(OrderItemIdName, orderItemId.ToString());
        
        public const string OrderItemMarkAsDeliverEndPoint = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/deliver";
        /// <summary>
        /// Same two-token substitution as the split helper, applied to the deliver template.
        /// </summary>
        public static string GetOrderItemMarkAsDeliverEndPoint(long orderId, long orderItemId) => OrderItemMarkAsDeliverEndPoint.Replace(OrderIdName, orderId.ToString()).Replace(OrderItemIdName, orderItemId.ToString());
        
        /// <summary>
        /// The doubled braces leave single-brace {orderId} and {orderItemId} tokens, so the same
        /// Replace calls as the concatenated templates apply.
        /// </summary>
        public const string OrderItemCancelEndPoint = $"{ModuleSegment}order/{{orderId}}/order-item/{{orderItemId}}/cancel";
        public static string GetOrderItemCancelEndPoint(long orderId, long orderItemId) => OrderItemCancelEndPoint.Replace(OrderIdName, orderId.ToString()).Replace(OrderItemIdName, orderItemId.ToString());


        public const string OrderItemCancelAuthorizeEndPoint = $"{ModuleSegment}order/{{orderId}}/order-item/{{orderItemId}}/authorize-cancel";
        /// <summary>
        /// For example, (20, 3) gives "/Restaurant/api/order/20/order-item/3/authorize-cancel".
        /// </summary>
        public static string GetOrderItemCancelAuthorizeEndPoint(long orderId, long orderItemId) => OrderItemCancelAuthorizeEndPoint.Replace(OrderIdName, orderId.ToString()).Replace(OrderItemIdName, orderItemId.ToString());


        public const string OrderItemCancelTokenEndPoint = ModuleSegment + "order/{orderId}/order-item/{orderItemId}/cancel-token";
        public const string OrderItemCancelConfirmationSettingEndPoint = ModuleSegment + "order-item-cancel-confirmation-setting";

        /// <summary>
        /// Its {branchId} token has no name constant in this class.
        /// GetOrderItemCancelConfirmationSettingUrl builds the same path directly instead.
        /// </summary>
        public const string OrderItemCancelConfirmationSettingForBranchEndPoint = ModuleSegment + "order-item-cancel-confirmation-setting/{branchId}";

        public const string NonChargeableOrderCheckoutConfirmationSettingEndPoint = ModuleSegment + "non-chargeable-checkout-confirmation-setting";

        /// <summary>
        /// "{kotNo}" is a different token from the KotId constant ("{kotId}"), so it fills only the
        /// two mark-as-printed templates below.
        /// </summary>
        public const string KotIdName = "{kotNo}";
        public const string OrderKotPrintedEndPoint = ModuleSegment + "order/{orderId}/kot/{kotNo}/mark-kot-as-printed";
        /// <summary>
        /// For example, (20, 2) gives "/Restaurant/api/order/20/kot/2/mark-kot-as-printed".
        /// </summary>
        public static string GetOrderKotPrintedUrl(long orderId, long kotNo) => OrderKotPrintedEndPoint.Replace(OrderIdName, orderId.ToString()).Replace(KotIdName, kotNo.ToString());

        public const string OrderCancelledKotPrintedEndPoint = ModuleSegment + "order/{orderId}/kot/{kotNo}/mark-cancelled-kot-as-printed";
        /// <summary>
        /// Same substitution on the cancelled-KOT template, so the same orderId and kotNo pair
        /// marks its cancelled print.
        /// </summary>
        public static string GetOrderCancelledKotPrintedUrl(long orderId, long kotNo) => OrderCancelledKotPrintedEndPoint.Replace(OrderIdName, orderId.ToString()).Replace(KotIdName, kotNo.ToString());

        public const string OrderSendAutoSmsOnCheckoutSettingEndPoint = ModuleSegment + "order/send-auto-sms-on-checkout-setting";

        /// <summary>
        /// "{id}" here matches the activate and deactivate setting templates of the auto-SMS setup.
        /// </summary>
        public const string OrderSendAutoSmsOnCheckoutIdName = "{id}";

        public const string OrderSendAutoSmsOnCheckoutSettingActivateEndPoint = ModuleSegment + "order/send-auto-sms-on-checkout-setting/{id}/activate";
        public const string OrderSendAutoSmsOnCheckoutSettingDeactivateEndPoint = ModuleSegment + "order/send-auto-sms-on-checkout-setting/{id}/deactivate";

        public const string WaiterRestrictionSetup = ModuleSegment + "waiter-restriction-setting";
        public const string LoyaltyPointSetup = ModuleSegment + "loyalty-point-setting";
        /// <summary>
        /// Holds the same path as OrderItemCancelConfirmationSettingEndPoint.
        /// </summary>
        public const string OrderItemCancelConfirmationSettingUrl = RestaurantEndPoint.ModuleSegment + "order-item-cancel-confirmation-setting";

        public static string GetOrderItemCancelConfirmationSettingUrl(long? branchId)
        {
            // A null branchId adds nothing, which leaves a trailing slash. For example, 4 gives
            // "/Restaurant/api/order-item-cancel-confirmation-setting/4".
            return RestaurantEndPoint.ModuleSegment + "order-item-cancel-confirmation-setting/" + branchId;
        }
        public static string NonChargeableOrderCheckoutConfirmationSettingUrl(long? branchId)
        {
            // Unlike the item-cancel setting, which puts the branch id in the path, this one
            // passes it as a query parameter. A null value leaves "branchId=" empty.
            return RestaurantEndPoint.ModuleSegment + "non-chargeable-checkout-confirmation-setting?branchId=" + branchId;
        }

        #endregion
        #region Cancel Reason
        public const string CancelReasonEndPoint = ModuleSegment + "cancel-reason";
        /// <summary>
        /// Fills the cancel-reason activate and deactivate templates.
        /// </summary>
        public const string CancelReasonIdName = "{cancelReasonId}";
        public const string CancelReasonActivateEndPoint = ModuleSegment + "cancel-reason/{cancelReasonId}/activate";
        public const string CancelReasonDeactivateEndPoint = ModuleSegment + "cancel-reason/{cancelReasonId}/deactivate";
        #endregion

        #region Recipe Item
        public const string RecipeItemBaseEndPoint = $"{ModuleSegment}recipe-item";
        /// <summary>
        /// Another "{id}" token, matching the escaped templates for recipe items below.
        /// </summary>
        public const string RecipeItemIdName = "{id}";
        public const string RecipeItemActivateEndPoint = $"{ModuleSegment}recipe-item/{{id}}/activate";
        public const string RecipeItemDeactivateEndPoint = $"{ModuleSegment}recipe-item/{{id}}/deactivate";
        #endregion

        #region Menu Item Recipe
        public const string MenuItemRecipeBaseEndPoint = $"{ModuleSegment}menu-item-recipe";
        /// <summary>
        /// Same "{id}" text again, used with the menu-item-recipe activate and deactivate
        /// templates.
        /// </summary>
        public const string MenuItemRecipeIdName = "{id}";
        public const string MenuItemRecipeActivateEndPoint = $"{ModuleSegment}menu-item-recipe/{{id}}/activate";
        public const string MenuItemRecipeDeactivateEndPoint = $"{ModuleSegment}menu-item-recipe/{{id}}/deactivate";
        #endregion
        #region Restaurant Transaction
        public const string RestaurantTransactionBaseEndPoint = $"{ModuleSegment}restaurant-transaction";
        /// <summary>
        /// The customer-statement read paths hang off the restaurant-transaction base, separate
        /// from the customer-statement paths in their own region.
        /// </summary>
        public const string RestaurantCustomerStatementRead = $"{ModuleSegment}restaurant-transaction/customer-statement-read";

        public const string RestaurantCustomerStatementOrderRead = $"{ModuleSegment}restaurant-transaction/customer-statement-order-read";
        public const string RestaurantCustomerStatementOrderPaymentRead = $"{ModuleSegment}restaurant-transaction/customer-statement-order-payment-read";

        #endregion
        #region
        /// <summary>
        /// Rooted at /api, not ModuleSegment. For example, 2 gives "/api/menu-items/2".
        /// </summary>
        public static string GetMenuCategoryByDepartment(long departmentId)
        {
            return $"/api/menu-items/{departmentId}";
        }

        public static string GetMenuItemMarkAsNotComplementaryEndPoint(long menuItemId)
        {          
            // Uses the /api/menu-items root and the segment "mark-as-not-complementary", unlike
            // the module's menu-item unmark template.
            return $"/api/menu-items/{menuItemId}/mark-as-not-complementary";
        }
        
        public static string GetMenuItemMarkAsComplementaryEndPoint(long menuItemId)
        {          
            // For example, 9 gives "/api/menu-items/9/mark-as-complementary".
            return $"/api/menu-items/{menuItemId}/mark-as-complementary";
        }


        public static string OrderItemListByOrderIdAndMenuItemId(long orderId, long menuItemId)
        {
            // For example, (20, 9) gives "/api/order/20/item/9".
            return $"/api/order/{orderId}/item/{menuItemId}";
        }
        public static string OrderList(string date)
        {
            // The date string is appended as given, without encoding, so its format must already
            // suit the path.
            return "/api/orders/" + date;
        }
        #endregion

    }
}
