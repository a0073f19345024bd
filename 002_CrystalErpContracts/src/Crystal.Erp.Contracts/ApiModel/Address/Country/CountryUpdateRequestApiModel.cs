/*
 * Carries the fields for updating a country. Data annotations require Code2 to be exactly two
 * characters and Code3 exactly three, while Capital, Region and SubRegion may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Address.Country;

public class CountryUpdateRequestApiModel
{
    public long CountryId { get; set; }
    public required string Name { get; set; }
    public string? Capital { get; set; }
    public string? Region { get; set; }
    public string? SubRegion { get; set; }
    [StringLength(2,MinimumLength = 2)]
    public required string Code2 { get; set; }
    [StringLength(3,MinimumLength = 3)]
    public required string Code3 { get; set; }
    /// <summary>
    /// With AllowEmptyStrings set to false, validation rejects an empty or whitespace-only phone
    /// code as well as null.
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    public required string PhoneCode { get; set; }
}
