/*
 * Returns a fixed, ordered list of eleven module names from one static method.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts
{
    public class LicensableModules
    {
        public static List<string> GetModules()
        {
            // Built anew on each call, so a caller editing its list leaves later calls unaffected.
            List<string> modules = new()
            {
                "Restaurant",
                "Inventory",
                "Sales",
                "Crm",
                "Account",
                "Park",
                "Hotel",
                "Education",
                "Casino",
                "RestaurantOnline",
                "HotelOnline",
            };

            return modules;
        }
    }
}
