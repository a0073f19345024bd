/*
 * Route strings for the customer portal, each a fixed path appended to ApiModuleSegment, which
 * ends with "/".
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class CustomerPortalEndPoint
    {
        public const string ApiModuleSegment = "/CustomerPortal/api/";

        // Change Password
        public const string ChangePassword = ApiModuleSegment + "change-password";

        // Loyalty Points
        public const string LoyaltyPoints = ApiModuleSegment + "loyalty-points";
        public const string GetLoyaltyPointStatements = ApiModuleSegment + "get-loyalty-point-statements";
        public const string GetRecentLoyaltyPoints = ApiModuleSegment + "recent-loyalty-points";

        // Profile
        public const string Profile = ApiModuleSegment + "profile";

        // Account Statement
        public const string AccountStatements = ApiModuleSegment + "account-statements";
        /// <summary>
        /// This is a plain, non-interpolated string, so the single braces stay as written, giving
        /// "/CustomerPortal/api/account-statement-details/{transactionId}".
        /// </summary>
        public const string AccountStatementDetails = ApiModuleSegment + "account-statement-details/{transactionId}";

        // Payment Method
        public const string PaymentMethod = ApiModuleSegment + "payment-method";
    }
}
