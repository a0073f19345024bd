/*
 * Holds one guest record as a flat set of settable properties with no behavior. Country, state,
 * branch, nationality and company are optional numeric ids. CategoryId is a non-nullable long, so
 * it reads 0 when it is never set.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel
{
    public class GuestResponseApiModel
    {
        public long Id { get; set; }
        public string GuestName { get; set; }
        public string PrimaryMobile { get; set; }
        public string? SecondaryMobileNumber { get; set; }
        public string AddressLineOne { get; set; }
        public string AddressLineTwo { get; set; }
        public long? CountryId { get; set; }
        public long? StateId { get; set; }
        public string? MaritalStatus { get; set; }
        public string? Occupation { get; set; }
        /// <summary>
        /// Birth and anniversary dates each come as a pair: a nullable string form and a nullable
        /// DateTime form. The two are set independently, so nothing here keeps them in step.
        /// </summary>
        public string? NepBirthDate { get; set; }
        public DateTime? EndBirthDate { get; set; }
        public string? NepAnniversaryDate { get; set; }
        public DateTime? EngAnniversaryDate { get; set; }
        public string PostCode { get; set; }
        public string GooglePlusCode { get; set; }
        public long? BranchId { get; set; }
        public long? NationalityId { get; set; }
        public string? WhatsAppOrViberNumber { get; set; }
        public long? CompanyId { get; set; }
        public string Email { get; set; }
        public long CategoryId { get; set; }
        public string Website { get; set; }
    }
}
