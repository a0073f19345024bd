/*
 * A hotel company record with group, location, contact, status and remarks. Every string in it is
 * nullable.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.Company;

public class HotelCompanyDto
{
    public long Id { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// CompanyGroupId, CountryId and StateId are non-nullable longs, so an unset link reads 0.
    /// </summary>
    public long CompanyGroupId { get; set; } 

    public long CountryId { get; set; }

    public long StateId { get; set; }

    public string? PostCode { get; set; }

    public string? GooglePlusCode { get; set; }

    public string? AddressLineOne { get; set; }

    public string? AddressLineTwo { get; set; }

    public string? ContactNumber { get; set; }

    public string? SecondaryContactNumber { get; set; }

    public string? MobileNumber { get; set; }

    public string? PrimaryContactPerson { get; set; }

    public string? Email { get; set; }

    public string? Website { get; set; }

    /// <summary>
    /// Status is a bool here, while the activate and block results carry Status as a string, so
    /// mapping between them needs a conversion.
    /// </summary>
    public bool Status { get; set; }

    public string? Remarks { get; set; }
}
