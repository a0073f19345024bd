/*
 * A full student record as returned: identity, health, contact, a permanent and a temporary
 * address block, and links to class, section, faculty, caste, house, nationality and parents.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education
{
    public class StudentResponseApiModel
    {
        public long StudentId { get; set; }
        public long RegistrationNo { get; set; }
        public string Name { get; set; }
        public string NepaliName { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Age and JoinedYear are longs and DobEnglish is a non-nullable DateTime, so unset values
        /// read 0 and DateTime.MinValue.
        /// </summary>
        public long Age { get; set; }
        public string MobileNumber { get; set; }
        public string MedicalCondition { get; set; }
        public long JoinedYear { get; set; }
        public string BloodGroup { get; set; }
        public DateTime DobEnglish { get; set; }
        public string DobNepali { get; set; }
        /// <summary>
        /// The permanent block here and the temporary block below each hold the same six fields:
        /// country and state ids, two address lines, postal code and plus code.
        /// </summary>
        public long PermanentCountryId { get; set; }
        public long PermanentStateId { get; set; }
        public string PermanentAddressline1 { get; set; }
        public string PermanentAddressline2 { get; set; }
        public string PermanentPostalCode { get; set; }
        public string PermanentGooglePlusCode { get; set; }
        public long TemporaryCountryId { get; set; }
        public long TemporaryStateId { get; set; }
        public string TemporaryAddressline1 { get; set; }
        public string TemporaryAddressline2 { get; set; }
        public string TemporaryPostalCode { get; set; }
        public string TemporaryGooglePlusCode { get; set; }
        public string Image { get; set; }
        public string EmailAddress { get; set; }
        public string BusStop { get; set; }
        public long NationalityId { get; set; }
        /// <summary>
        /// ClassId and SectionId match the Class and Section names further down. FacultyId, CasteId
        /// and HouseId come with no names, and School comes as a name with no id.
        /// </summary>
        public long ClassId { get; set; }
        public long FacultyId { get; set; }
        public long CasteId { get; set; }
        public long SectionId { get; set; }
        public long HouseId { get; set; }
        public string School { get; set; }
        /// <summary>
        /// Each parent comes both by id and by name, through FatherId with FatherName and MotherId
        /// with MotherName.
        /// </summary>
        public long FatherId { get; set; }
        public long MotherId { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Status { get; set; }
    }
}
