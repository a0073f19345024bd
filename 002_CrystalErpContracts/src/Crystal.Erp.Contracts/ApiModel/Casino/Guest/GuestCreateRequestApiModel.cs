/*
 * Collects the details sent to create a casino guest: personal data, contact, nationality, branch,
 * group, class, user and identity document references. Every id is a plain long, so an omitted one
 * arrives as 0. The non-nullable strings (Name, Address, Occupation, Gender) hold null until
 * assigned, and dates of birth and anniversary are optional.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.Guest;

public class GuestCreateRequestApiModel
{
    public string Name { get; set; } = null!;

    public string Address { get; set; } = null!;

    public long NationalityId { get; set; }

    public string? Mobile { get; set; }

    public long BranchId { get; set; }

    public DateTime? EnglishDob { get; set; }

    public string? MaritalStatus { get; set; }

    public string Occupation { get; set; } = null!;

    public DateTime? AnniversaryDate { get; set; }

    public long GroupId { get; set; }

    public long ClassId { get; set; }

    public long UserId { get; set; }

    public string Gender { get; set; } = null!;

    public string? Profile { get; set; }

    public string? Document { get; set; }
    public string? PhoneCode { get; set; }
    public long IdentityTypeId { get; set; }
    public string? IdentityDocumentNumber { get; set; }
}
