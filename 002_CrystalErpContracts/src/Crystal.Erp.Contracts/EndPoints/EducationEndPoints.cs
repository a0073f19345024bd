/*
 * Holds the school API paths for programs, SMS-to-customer setups and fee-charge groups. No module
 * segment is used: every base starts at "/api/school/". The helpers append an id, and an optional
 * action, to a base.
 */
namespace Crystal.Erp.Contracts.EndPoints;

public static class EducationEndPoint
{
    /// <summary>
    /// Each base ends in a slash, so the helpers put the id straight after it.
    /// ProgramUpdateEndPoint(7) gives "/api/school/programs/7", and ProgramActivateEndPoint(7)
    /// gives "/api/school/programs/7/activate".
    /// </summary>
    public const string ProgramBaseEndPoint = "/api/school/programs/";
    public const string SchoolSendSmsToCustomerBaseEndPoint = "/api/school/send-sms-to-customer-setups/";
    public const string FeeChargeGroupBaseEndPoint = "/api/school/fee-charge-groups/";
    public static string ProgramUpdateEndPoint(long programId) => $"{ProgramBaseEndPoint}{programId}";
    public static string ProgramActivateEndPoint(long programId) => $"{ProgramBaseEndPoint}{programId}/activate";
    public static string ProgramDeactivateEndPoint(long programId) => $"{ProgramBaseEndPoint}{programId}/deactivate";
    /// <summary>
    /// The id here is the setup record's id; id 3 gives
    /// "/api/school/send-sms-to-customer-setups/3/deactivate" through the deactivate helper.
    /// </summary>
    public static string SchoolActivateSendSmsToCustomerEndPoint(long id) => $"{SchoolSendSmsToCustomerBaseEndPoint}{id}/activate";
    public static string SchoolDeactivateSendSmsToCustomerEndPoint(long id) => $"{SchoolSendSmsToCustomerBaseEndPoint}{id}/deactivate";
    public static string FeeChargeGroupUpdateEndPoint(long groupId) => $"{FeeChargeGroupBaseEndPoint}{groupId}";
    public static string FeeChargeGroupActivateEndPoint(long groupId) => $"{FeeChargeGroupBaseEndPoint}{groupId}/activate";
    public static string FeeChargeGroupDeactivateEndPoint(long groupId) => $"{FeeChargeGroupBaseEndPoint}{groupId}/deactivate";

}
