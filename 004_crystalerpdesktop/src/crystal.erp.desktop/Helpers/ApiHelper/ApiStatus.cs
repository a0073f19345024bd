/*
 * Fixes each outcome kind to an explicit number from 0 to 8, with Success as 0.
 */
namespace crystal.erp.desktop.Helpers.ApiHelper
{
    public enum ApiStatus
    {
        Success = 0,
        BadRequest = 1,
        Unauthorized = 2,
        Forbidden = 3,
        NotFound = 4,
        MethodNotAllowed = 5,
        UnsupportedMedia = 6,
        TooManyRequests = 7,
        Error = 8
    }
}
