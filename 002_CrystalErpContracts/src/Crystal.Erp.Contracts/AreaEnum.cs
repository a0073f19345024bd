/*
 * Holds the fixed area and module keys as compile-time string constants, and two methods that
 * group them. GetAreas returns the six shared platform areas, and GetLicensableModules returns the
 * business modules. Each method builds a fresh list on every call, so a caller can add to or
 * remove from its copy without affecting later calls.
 */
using System.Collections.Generic;
namespace Crystal.Erp.Contracts;

public static class AreaEnum
{
   
    public const string Restaurant = "Restaurant";
    /// <summary>
    /// Built from Restaurant, so the value is "RestaurantOnline"; HotelOnline follows the same
    /// pattern and gives "HotelOnline".
    /// </summary>
    public const string RestaurantOnline = AreaEnum.Restaurant + "Online";
    public const string Hotel = "Hotel";
    public const string HotelOnline = AreaEnum.Hotel + "Online";
    public const string Casino = "Casino";
    public const string Sales = "Sales";
    public const string Subscription = "Subscription";
    public const string Education = "Education";
    public const string GuardianPortal = "GuardianPortal";
    public const string StudentPortal = "StudentPortal";
    /// <summary>
    /// The stored value is "Hcm", not "Hrm", so comparisons against stored data must use this
    /// value.
    /// </summary>
    public const string Hrm = "Hcm";
    public const string EmployeePortal = "EmployeePortal";
    public const string Inventory = "Inventory";
    public const string Procurement = "Procurement";
    public const string Fams = "Fams";
    public const string Budget = "Budget";
    public const string Account = "Account";
    public const string Crm = "Crm";
    public const string User = "User";
    public const string SystemCore = "SystemCore";
    public const string Sms = "Sms";
    public const string Address = "Address";
    public const string Cms = "Cms";
    public const string Email = "Email";
    public const string CustomerPortal = "CustomerPortal";

    /// <summary>
    /// None of these six keys appears in GetLicensableModules.
    /// </summary>
    public static List<string> GetAreas()
    {

        return new List<string>
        {

            User,
            SystemCore,
            Sms,
            Address,
            Cms,
            Email,

        };
    }

    public static List<string> GetLicensableModules()
    {

        return new List<string>
        {
            Restaurant,
            RestaurantOnline,
            Hotel,
            HotelOnline,
            Casino,
            Sales,
            Subscription,
            Education,
            GuardianPortal,
            StudentPortal,
            Hrm,
            EmployeePortal,
            Inventory,
            Procurement,
            Fams,
            Budget,
            Account,
            Crm,
            
            Hrm,

        };
    }
}
