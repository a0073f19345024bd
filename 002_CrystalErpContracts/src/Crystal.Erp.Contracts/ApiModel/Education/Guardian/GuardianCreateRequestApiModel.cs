/*
 * Fields for creating a guardian, linked by id to one student, school, state and nationality.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Guardian
{
    public class GuardianCreateRequestApiModel
    {
        /// <summary>
        /// The create request carries an Id as well, and an unset long reads 0.
        /// </summary>
        public long Id { get; set; }
        public string Name { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Nationality is a free-text string beside NationalityId, and nothing here ties the two
        /// together.
        /// </summary>
        public string Nationality { get; set; }
        public string PermanentAddress { get; set; }
        public string PrimaryMobile { get; set; }
        public long StateId { get; set; }
        public long NationalityId { get; set; }
        public long SchoolId { get; set; }
        public string Type { get; set; }
        public long StudentId { get; set; }
        public string Email { get; set; }
    }
}
