/*
 * Reports license limits and usage for rooms, tables, users and branches, along with the expiry
 * state and the module lists. Expiry is held as one of three status strings, and two members
 * derive their values from stored fields.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel
{
    public class LicenseResponseApiModel
    {
        public const string StatusAboutToExpire = "AboutToExpire";
        public const string StatusExpired = "Expired";
        public const string StatusActive = "Active";

        public long NoOfRooms { get; set; }
        public long NoOfTables { get; set; }
        public long NoOfUsers { get; set; }
        public long RemainingNoOfUsers { get; set; }
        public long UsedNoOfUsers { get; set; }

        /// <summary>
        /// ExpiryStatus defaults to Active, so a new instance reads as not expired; only the exact
        /// text "Expired" makes this true.
        /// </summary>
        public bool IsExpired => ExpiryStatus == StatusExpired;

        public string ExpiryStatus { get; set; } = StatusActive;

        public double DaysToExpire { get; set; }
        public long LicensedBranchCount { get; set; }
        public long UsedBranchCount { get; set; }

        /// <summary>
        /// Computed on each read with no lower bound: 3 licensed and 5 used gives -2.
        /// </summary>
        public long RemainingBranchCount => LicensedBranchCount - UsedBranchCount;

        public string ExpiryDate { get; set; }

        public DateOnly ExpiryDateInAd { get; set; }


        public IList<string> ActiveModules { get; set; } = new List<string>();
        /// <summary>
        /// Evaluated on every get, so each read calls GetLicensableModules again and returns its
        /// list.
        /// </summary>
        public List<string> AvailableModules => AreaEnum.GetLicensableModules();

        /// <summary>
        /// Starts with a fixed default list of contacts; assigning the property replaces the whole
        /// list.
        /// </summary>
        public IList<string> ContactsForRenewal { get; set; } = new List<string>()
        {
            "+1-555-0100",
            "+1-555-0101",
            "+1-555-0102",
            "https://support.example",
            "support@support.example"
        };

        public string SupportEmail { get; set; }
        public string Website { get; set; }
    }
}
