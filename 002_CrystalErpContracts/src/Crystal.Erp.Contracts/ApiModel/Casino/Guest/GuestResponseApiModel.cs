/*
 * Read model for a casino guest, carrying ids alongside display names such as GroupName, ClassName
 * and Nationality so a client needs no further lookups.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.Guest;

public class GuestResponseApiModel
{
    public long GuestId { get; set; }

    public long MembershipNumber { get; set; }

    public string Name { get; set; } = null!;

    public string Status { get; set; } = null!;

    public string Address { get; set; } = null!;

    public long NationalityId { get; set; }

    public string? Nationality { get; set; }

    public DateTime CreatedDate { get; set; }

    /// <summary>
    /// The creation date appears twice: as a DateTime in CreatedDate and as a string in
    /// NepCreatedDate; birth and anniversary dates follow the same pairing of a DateTime field with
    /// a string field.
    /// </summary>
    public string? NepCreatedDate { get; set; }

    public string? NepaliDob { get; set; }

    public DateTime? EnglishDob { get; set; }

    public string? MaritalStatus { get; set; }

    public string Occupation { get; set; } = null!;

    public DateTime? AnniversaryDateEng { get; set; }

    public string? AnniversaryDateNep { get; set; }

    public long GroupId { get; set; }

    public string? GroupName { get; set; }

    public string Gender { get; set; } = null!;

    public string? Photo { get; set; }

    public string? Color { get; set; }
    /// <summary>
    /// Holds null until assigned, even though it is declared non-nullable, so a consumer reading it
    /// on an unfilled response gets null.
    /// </summary>
    public MembershipCardImageResponseApiModel MembershipCardImage { get; set; } = null!;

    public long ClassId { get; set; }

    public string? ClassName { get; set; }
    public string? PhoneCode { get; set; }
}
