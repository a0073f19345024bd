/*
 * Defines fixed platform code strings for desktop, web and mobile app clients.
 */
namespace Crystal.Erp.Contracts
{
    public static class PlatformType
    {
        public const string PlatformDesktop = "DESKTOP";
        public const string PlatformWeb = "WEB";
        public const string PlatformMobileApp = "APP";
    }
}
