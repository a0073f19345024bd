/*
 * Lists the business type keys and returns them as a new list sorted by string value.
 */
using System.Collections.Generic;
using System.Linq;

namespace Crystal.Erp.Contracts;

public class BusinessTypes
{
    public const string Restaurant = "Restaurant";
    public const string Casino = "Casino";
    public const string Inventory = "Inventory";
    public const string Sales = "Sales";
    public const string Crm = "Crm";
    public const string Hotel = "Hotel";
    public const string Subscription = "Subscription";
    /// <summary>
    /// The value is "Hcm", so this entry sorts by "Hcm" and lands between Fams and Hotel.
    /// </summary>
    public const string Hrm = "Hcm";
    public const string Education = "Education";
    public const string Fams = "Fams";
    public const string Procurement = "Procurement";
    public const string Budget = "Budget";

    #region Business Types As List
    /// <summary>
    /// OrderBy uses the default string comparer and sorts by value, giving Budget, Casino, Crm,
    /// Education, Fams, Hcm, Hotel, and so on.
    /// </summary>
    public static List<string> GetBusinessTypesAsList()
    {
        return new List<string>
        {
            Restaurant,
            Casino,
            Inventory,
            Sales,

            Crm,
            Hotel,
            Subscription,
            Hrm,
            Education,
            Fams,
            Procurement,
            Budget
        }.OrderBy(a => a).ToList();
    }
    #endregion
}
