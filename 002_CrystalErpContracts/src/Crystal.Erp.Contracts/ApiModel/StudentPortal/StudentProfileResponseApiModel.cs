/*
 * Returns a student's profile as flat fields. These cover ids, names, contact numbers, the date of
 * birth in DateTime and text form, parent details, permanent and temporary address sets, and
 * school placement such as class, faculty, section and house. No text field is initialized, so any
 * of them may be null.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.StudentPortal;

public class StudentProfileResponseApiModel
{
    public long StudentId { get; set; }

    public long RegistrationId { get; set; }

    public string Name { get; set; }

    public string NepaliName { get; set; }
    public string Gender { get; set; }

    public string MobileNumber { get; set; }

    /// <summary>
    /// Age is a stored long; nothing here computes it from DobEnglish.
    /// </summary>
    public long Age { get; set; }

    public string MedicalCondition { get; set; }

    public long JoinedYear { get; set; }

    public string BloodGroup { get; set; }

    /// <summary>
    /// DobEnglish is a non-nullable DateTime, so it holds DateTime.MinValue when unset, while
    /// DobNepali is free text.
    /// </summary>
    public DateTime DobEnglish { get; set; }

    public string DobNepali { get; set; }

    public string FatherName { get; set; }

    public string FatherMobile { get; set; }

    public string MotherName { get; set; }

    public string MotherMobile { get; set; }

    public string PermanentCountry { get; set; }
    public string PermanentState { get; set; }

    public string PermanentAddressLine1 { get; set; }

    public string PermanentAddressline2 { get; set; }

    public string PermanentPostalCode { get; set; }

    public string PermanentGooglePlusCode { get; set; }

    public string TemporaryCountry { get; set; }
    public string TemporaryState { get; set; }

    public string TemporaryAddressLine1 { get; set; }

    public string TemporaryAddressline2 { get; set; }

    public string TemporaryPostalCode { get; set; }

    public string TemporaryGooglePlusCode { get; set; }

    public string EmailAddress { get; set; }

    public string BusStop { get; set; }

    public string Nationality { get; set; }

    public string Class { get; set; }

    public string Faculty { get; set; }

    public string Caste { get; set; }

    public string Section { get; set; }
    public string House { get; set; }
    public string School { get; set; }

    public string Status { get; set; }
    public string Image { get; set; }
}
