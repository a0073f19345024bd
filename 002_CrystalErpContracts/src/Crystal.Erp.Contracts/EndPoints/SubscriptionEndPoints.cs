/*
 * Builds route strings for the subscription module's API, each starting with the shared module
 * segment. Each resource has a base route, and several add activate or deactivate routes under it,
 * and for shifts single and close routes, that carry an {id} placeholder.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class SubscriptionEndPoints
    {
        /// <summary>
        /// The leading and trailing slashes let each resource name be appended directly, for
        /// example /Subscription/api/package.
        /// </summary>
        const string ModuleSegment = "/Subscription/api/";

        public const string SendSmsToCustomerBaseEndPoint = ModuleSegment + "send-sms-to-customer-setup";
        /// <summary>
        /// Names the placeholder used in the activate and deactivate routes so callers can put a
        /// value in its place.
        /// </summary>
        public const string SendSmsToCustomerIdName = "{id}";
        public const string SendSmsToCustomerActivateEndPoint = ModuleSegment + "send-sms-to-customer-setup" + "/{id}/activate";
        public const string SendSmsToCustomerDeactivateEndPoint = ModuleSegment + "send-sms-to-customer-setup" + "/{id}/deactivate";

        public const string BusinessDayBaseEndPoint = ModuleSegment + "business-day";

        public const string PackageBaseEndPoint = ModuleSegment + "package";

        public const string ChargeRateBaseEndPoint = ModuleSegment + "charge-rate";

        public const string TicketShiftBaseEndPoint = ModuleSegment + "ticket-shift";
        public const string TicketShiftIdName = "{id}";
        /// <summary>
        /// Doubled braces in the interpolated constant produce a literal {id}, giving
        /// /Subscription/api/ticket-shift/{id}.
        /// </summary>
        public const string TicketShiftSingleEndPoint = $"{TicketShiftBaseEndPoint}/{{id}}";
        public const string TicketShiftActivateEndPoint = $"{TicketShiftBaseEndPoint}/{{id}}/activate";
        public const string TicketShiftDeactivateEndPoint = $"{TicketShiftBaseEndPoint}/{{id}}/deactivate";

        public const string EmployeeShiftBaseEndPoint = ModuleSegment + "employee-shift";
        public const string EmployeeShiftIdName = "{id}";
        public const string EmployeeShiftSingleEndPoint = $"{EmployeeShiftBaseEndPoint}/{{id}}";
        public const string EmployeeShiftActivateEndPoint = $"{EmployeeShiftBaseEndPoint}/{{id}}/activate";
        public const string EmployeeShiftDeactivateEndPoint = $"{EmployeeShiftBaseEndPoint}/{{id}}/deactivate";
        public const string EmployeeShiftCloseEndPoint = $"{EmployeeShiftBaseEndPoint}/{{id}}/close";
    }
}
