/*
 * An id and name pair for a faculty lookup entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Faculty
{
    public class FacultyResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
