/*
 * Holds the CRM module's URL paths for countries, customers and customer groups, all built on
 * ModuleSegment, whose trailing slash lets each suffix join without one.
 */
namespace Crystal.Erp.Contracts.EndPoints;

public static class CrmEndPoints
{
    public const string ModuleSegment = "/Crm/api/";
    public const string CountriesApiUrl = ModuleSegment + "countries";
    public const string CustomerBaseEndPoint = ModuleSegment + "customer";
    public const string CrmCustomerGroupIdSegment = "{customerGroupId}";
    public const string CrmCustomerGroupBaseEndPoint = ModuleSegment + "customer-group";
    /// <summary>
    /// The token here is "{customerGroupId}", so callers must replace CrmCustomerGroupIdSegment,
    /// not "{id}", to fill it.
    /// </summary>
    public const string CrmCustomerGroupMarkAsDefaultEndPointEndPoint = ModuleSegment + "customer-group/" + CrmCustomerGroupIdSegment + "/markAsDefault";

    /// <summary>
    /// The value goes into the path without encoding; "98" gives "/Crm/api/customer/98/number".
    /// </summary>
    public static string CustomerGetAllByNumberEndPoint(string number) => ModuleSegment + "customer/" + number + "/number";
    public static string CustomerGetAllByCodeEndPoint(string code) => ModuleSegment + "customer/" + code + "/code";
}
