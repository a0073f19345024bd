/*
 * An id and name pair for a section lookup entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education
{
    public class SectionResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
