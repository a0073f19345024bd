/*
 * Route strings for the SMS module: message log and SMS setup base paths under "/Sms/api/".
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class SmsEndPoint
    {
        // MessageLog
        public const string ModuleSegment = "/Sms/api/";
        public const string MessageLogBaseEndPoint = ModuleSegment + "message-log";

        // SmsSetup
        public const string SmsSetupBaseEndPoint = ModuleSegment + "sms-setup";
    }
}
