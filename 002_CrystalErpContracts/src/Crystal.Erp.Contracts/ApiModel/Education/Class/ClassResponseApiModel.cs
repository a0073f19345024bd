/*
 * An id and name pair for a class lookup entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Class
{
    public class ClassResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
