/*
 * An id and name pair for a school lookup entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education
{
    public class SchoolResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
