/*
 * Lists relative paths for APIs shared across modules, with no module prefix. Most start with
 * "/api/", but the date-converter paths have no leading slash and the image upload path is
 * "/upload".
 */
namespace Crystal.Erp.Contracts.EndPoints
{

    public static class SharedApiEndpoints
    {
        //Company Endpoints
        public const string CompanyBaseEndPoint = "/api/company";

        //Nationality Endpoints
        public const string NationalityBaseEndPoint = "/api/nationality";

        //Customer Endpoints
        public const string CustomerBaseEndPoint = "/api/customer";

        //Licence Endpoints
        public const string LicenceBaseEndPoint = "/api/licence";


        //Version Endpoints
        public const string VersionBaseEndPoint = "/api/version";

        //User
        public const string UserBaseEndPoint = "/api/user";
        /// <summary>
        /// Ends with a trailing slash, unlike the other user path.
        /// </summary>
        public const string UserForBackendDropdownEndPoint = "/api/user/for-backend-dropdown/";

        //Country
        public const string CountryBasedApi = "/api/country";
        /// <summary>
        /// CountryIdName holds the placeholder text found in CountryGetSingleEndPoint, so replacing
        /// it with an id gives the single-country path; for example, 4 gives "/api/country/4".
        /// </summary>
        public const string CountryIdName = "{id}";
        public const string CountryGetSingleEndPoint = "/api/country/{id}";

        //States
        public const string StateBasedApi = "/api/states";
        /// <summary>
        /// The districts path sits beside the states paths but has no single-item template.
        /// </summary>
        public const string DistrictBasedApi = "/api/districts";
        public const string StateIdName = "{id}";
        public const string StateGetSingleEndPoint = "/api/states/{id}";
        /// <summary>
        /// Id 12 gives "/api/states?countryId=12", a query on the states base path rather than a
        /// new path segment.
        /// </summary>
        public static string GetStateOfCountry(long countryId) => $"/api/states?countryId={countryId}";

        //Branch
        public const string BranchBaseApi = "/api/branch";

        //Customer Group
        public const string CustomerGroupBaseApi = "/api/customer-group";

        //Ledger
        public const string LedgerBaseApi = "/api/ledger";
        public const string AllLedger = "/api/ledger/getAllLedger";

        //Image Upload
        public const string ImageUploadApi = "/upload";

        //User Permission
        public const string UserPermissionBaseEndPoint = "/api/user-permissions";

        //Date Converter
        public const string DateConverterBaseEndPoint = "api/date-converter";
        public const string GetCurrentBsYear = "api/date-converter/get-current-bs-year";
        public const string GetNepaliDate = "api/date-converter/to-nepali";
        public const string GetEnglishDate = "api/date-converter/to-english";


    }

}
