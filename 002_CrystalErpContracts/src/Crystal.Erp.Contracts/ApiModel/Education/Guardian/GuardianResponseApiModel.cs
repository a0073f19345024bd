/*
 * A full guardian record as returned: personal, contact, work and identity-document details, with
 * ids for nationality, state and school plus their names.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Guardian
{
    public class GuardianResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Gender { get; set; }
        public string PermanentAddress { get; set; }
        public string PrimaryMobile { get; set; }
        public string Type { get; set; }
        public string Image { get; set; }
        public string TemporaryAddress { get; set; }
        /// <summary>
        /// DobEnglish is a non-nullable DateTime, so an unset value reads DateTime.MinValue.
        /// DobNepali is a separate plain string beside it.
        /// </summary>
        public DateTime DobEnglish { get; set; }
        public string DobNepali { get; set; }
        public string OfficePhone { get; set; }
        public string HomePhone { get; set; }
        public string SecondaryMobile { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        public string Website { get; set; }
        public string Occupation { get; set; }
        public string Organization { get; set; }
        public string Designation { get; set; }
        public string OfficeWebsite { get; set; }
        public string IdentityDocumentType { get; set; }
        public string IdentityDocumentNo { get; set; }
        public string Document { get; set; }
        /// <summary>
        /// These ids pair with the name strings further down: NationalityId with Nationality,
        /// StateId with State and SchoolId with School. That way the client gets both the key and
        /// the label. Country comes as a name only, with no id.
        /// </summary>
        public long NationalityId { get; set; }
        public long StateId { get; set; }
        public long SchoolId { get; set; }
        public string School { get; set; }
        public string Nationality { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
    }
}
