/*
 * Builds the URL paths for the casino module's nationality, identity-type, guest-class,
 * guest-group, guest and casino-admin resources. Every path starts with ModuleSegment, which
 * already ends in a slash, so each suffix is joined without one. Fixed paths are constants. Paths
 * for a single record either carry a placeholder token that a Get… helper replaces with the
 * numeric id, or are built by helpers that join the id in directly.
 */
namespace Crystal.Erp.Contracts.EndPoints;

public  class CasinoEndPoints
{
    public const string ModuleSegment = "/Casino/api/";
    public const string GuestNationalityBaseEndPoint = ModuleSegment + "nationality";
    /// <summary>
    /// This is the placeholder in the guest-class paths. The guest-group paths write the same
    /// "{id}" text inline, and GuestIdName has that value too, so replacing "{id}" fills any of
    /// them.
    /// </summary>
    public const string IdSegment = "{id}";

    public const string IdentityTypeBaseEndPoint = ModuleSegment + "identity-type";

    public const string GuestClassBaseEndPoint = ModuleSegment + "guest-class";
    public const string GuestClassActivateEndPoint = ModuleSegment + "guest-class/" + IdSegment + "/activate";
    public const string GuestClassDeactivateEndPoint = ModuleSegment + "guest-class/" + IdSegment + "/deactivate";
    public const string GuestMembershipCardImagesEndPoint = ModuleSegment + "guest-class/membership-cards";

    public const string GuestGroupBaseEndPoint = ModuleSegment + "guest-group";
    public const string GuestGroupActivateEndPoint = ModuleSegment + "guest-group/" + "{id}" + "/activate";
    public const string GuestGroupDeactivateEndPoint = ModuleSegment + "guest-group/" + "{id}" + "/deactivate";

    public const string GuestBaseEndPoint = ModuleSegment + "guest";
    public const string GuestIdName = "{id}";
    public const string GuestBanEndPoint = ModuleSegment + "guest/" + GuestIdName + "/ban";
    public const string GuestImageUploadEndPoint = ModuleSegment + "guest/upload";

    public const string CasinoAdminBaseEndPoint = ModuleSegment + "casino-admin";
    public const string CasinoAdminIdName = "{adminId}";
    public const string CasinoAdminActivateEndPoint = ModuleSegment + "casino-admin/" + CasinoAdminIdName + "/activate";
    public const string CasinoAdminDeactivateEndPoint = ModuleSegment + "casino-admin/" + CasinoAdminIdName + "/deactivate";

    /// <summary>
    /// The status goes in as given after "?status=", with no encoding; "active" gives
    /// "/Casino/api/guest?status=active".
    /// </summary>
    public static string GetGuestGetAllByStatusEndPoint(string status) => GuestBaseEndPoint + "?status=" + status;
    /// <summary>
    /// Fills the "{id}" token in GuestBanEndPoint; guestId 42 gives "/Casino/api/guest/42/ban".
    /// </summary>
    public static string GetGuestBanEndPoint(long guestId) => GuestBanEndPoint.Replace("{id}", guestId.ToString());
    /// <summary>
    /// These helpers join the id straight into the path instead of replacing a token; membershipId
    /// 1001 gives "/Casino/api/guest/1001/details".
    /// </summary>
    public static string GuestDetailsEndPoint(long membershipId) => ModuleSegment + "guest/" + membershipId.ToString() + "/details";
    public static string GuestVerifyEndPoint(long guestId) => ModuleSegment + "guest/" + guestId.ToString() + "/verify";
    public static string GuestByMembershiNumberEndPoint(long membershipId) => ModuleSegment + "guest/" + membershipId.ToString() + "/membership-number";
    public static string GuestPrintMembershipCardEndPoint(long guestId) => ModuleSegment + "guest/" + guestId.ToString() + "/print-membership-card";

    public static string GetCasinoAdminUpdateEndPoint(long adminId) => CasinoAdminBaseEndPoint + "/" + adminId.ToString();
    /// <summary>
    /// Admin paths use the "{adminId}" token rather than "{id}", so these helpers replace
    /// CasinoAdminIdName; adminId 5 gives "/Casino/api/casino-admin/5/activate".
    /// </summary>
    public static string GetCasinoAdminActivateEndPoint(long adminId) => CasinoAdminActivateEndPoint.Replace(CasinoAdminIdName, adminId.ToString());
    public static string GetCasinoAdminDeactivateDisableEndPoint(long adminId) => CasinoAdminDeactivateEndPoint.Replace(CasinoAdminIdName, adminId.ToString());
}
