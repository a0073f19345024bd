/*
 * Holds the address module's URL paths for states, countries, districts and local bodies, each
 * built on one shared prefix.
 */
namespace Crystal.Erp.Contracts.EndPoints;

public class AddressEndPoints
{
    /// <summary>
    /// Kept private, so callers only get the full resource paths. None of them adds an id, so a
    /// single record's path must be built by the caller.
    /// </summary>
    private const string ModuleSegment = "/Address/api";
    public const string StateBaseEndPoint = ModuleSegment + "/state";
    public const string CountryBaseEndPoint = ModuleSegment + "/country";
    public const string DistrictBaseEndPoint = ModuleSegment + "/district";
    public const string LocalBodyBaseEndPoint = ModuleSegment + "/local-body";
}
