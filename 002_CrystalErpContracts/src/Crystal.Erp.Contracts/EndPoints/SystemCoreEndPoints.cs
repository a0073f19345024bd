/*
 * Route strings for the system core module, built as constants from ModuleSegment. ModuleSegment
 * ends with "/", so suffixes are appended without a leading slash. Several resources add an "{id}"
 * placeholder constant with activate and deactivate routes, where doubled braces in interpolated
 * constants emit literal braces. Others add fixed sub-paths such as "/read". As constants, the
 * values are copied into callers when they compile, so a change needs those callers rebuilt.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class SystemCoreEndPoints
    {
        public const string ModuleSegment = "/SystemCore/api/";

        //Dashboard
        public const string SystemCoreDashboard = ModuleSegment + "dashboard";
        /// <summary>
        /// Nested under the dashboard path, giving "/SystemCore/api/dashboard/overall".
        /// </summary>
        public const string OverallData = ModuleSegment + "dashboard/overall";

        // BusinessDay
        public const string BusinessDayBaseEndPoint = ModuleSegment + "business-day";

        //Branch
        public const string BranchBaseEndPoint = ModuleSegment + "branch";

        // SendSmsToCustomerSetup
        public const string SendSmsToCustomerBaseEndPoint = ModuleSegment + "send-sms-to-customer-setting";

        // SendSmsToCustomerSetupForAllBranch
        public const string UpdateSendSmsToCustomerSetupForAllBranch = ModuleSegment + "send-sms-to-customer-setting";

        // GlobalDateSetting
        public const string GlobalDateSettingBaseEndPoint = ModuleSegment + "global-date-setting";

        //Payment Method
        public const string PaymentMethodBaseEndPoint = ModuleSegment + "payment-method";
        public const string PaymentMethodMasterId = "{id}";
        /// <summary>
        /// Resolves to "/SystemCore/api/payment-method/{id}/activate". The email and SMS template
        /// routes below use the same base/{id}/action shape.
        /// </summary>
        public const string PaymentMethodMasterActivate = $"{PaymentMethodBaseEndPoint}/{{id}}/activate";
        public const string PaymentMethodMasterDeactivate = $"{PaymentMethodBaseEndPoint}/{{id}}/deactivate";

        //Transaction Report
        public const string TransactionReportBaseEndPoint = ModuleSegment + "transaction-report";
        /// <summary>
        /// Appends "/read" to the report base by plain concatenation, giving
        /// "/SystemCore/api/transaction-report/read". AuditLogRead, GetEntityNames and
        /// GetTableNames build on the audit log base the same way.
        /// </summary>
        public const string TransactionReportRead = TransactionReportBaseEndPoint + "/read";

        // AUDIT REPORT
        public const string AuditLogBaseEndPoint = ModuleSegment + "audit-log";
        public const string AuditLogRead = AuditLogBaseEndPoint + "/read";
        public const string GetEntityNames = AuditLogBaseEndPoint + "/get-entity-names";
        public const string GetTableNames = AuditLogBaseEndPoint + "/get-table-names";

        // SalesReport
        public const string SalesReportBaseEndPoint = ModuleSegment + "system-core-sales-report";
        public const string SalesReportRead = ModuleSegment + "system-core-read";

        public const string EmailTemplateMasterBaseEndPoint = ModuleSegment + "email-template-master";

        /// <summary>
        /// PaymentMethodMasterId, EmailTemplateMasterId, SmsTemplateMasterId and EmailMessageItemId
        /// all hold "{id}", so each of their routes names its parameter id.
        /// </summary>
        public const string EmailTemplateMasterId = "{id}";
        public const string EmailTemplateMasterActivate = $"{EmailTemplateMasterBaseEndPoint}/{{id}}/activate";
        public const string EmailTemplateMasterDeactivate = $"{EmailTemplateMasterBaseEndPoint}/{{id}}/deactivate";
        public const string SmsTemplateMasterBaseEndPoint = ModuleSegment + "sms-template-master";

        public const string SmsTemplateMasterId = "{id}";
        public const string SmsTemplateMasterActivate = $"{SmsTemplateMasterBaseEndPoint}/{{id}}/activate";
        public const string SmsTemplateMasterDeactivate = $"{SmsTemplateMasterBaseEndPoint}/{{id}}/deactivate";

        // SendEmailToCustomerSetup
        public const string SendEmailToCustomerSetupBaseEndPoint = ModuleSegment + "send-email-to-customer-setup";

        // BillMessageSetup
        public const string BillMessageSetupBaseEndPoint = ModuleSegment + "bill-message-setup";

        // OTPSetup
        public const string OtpSetupBaseEndPoint = ModuleSegment + "otp-setup";

        // CaptchaSetup
        public const string CaptchaSetupBaseEndPoint = ModuleSegment + "captcha-setup";

        // Invoice
        public const string SystemCoreInvoiceBaseEndPoint = ModuleSegment + "invoice";

        // EmailLog
        public const string EmailLogBaseEndPoint = ModuleSegment + "email-log";

        public const string EmailMessageItemId = "{id}";
        /// <summary>
        /// Concatenated from plain strings, so the braces are literal without doubling:
        /// "/SystemCore/api/email-log/{id}/requeue".
        /// </summary>
        public const string EmailMessageItemRequeue = EmailLogBaseEndPoint + "/" + "{id}" + "/requeue";

        // EmailSetup
        public const string EmailSetupBaseEndPoint = ModuleSegment + "email-setup";

        // CompanyInformation
        public const string CompanyInformationBaseEndPoint = ModuleSegment + "company-information";
    }
}
