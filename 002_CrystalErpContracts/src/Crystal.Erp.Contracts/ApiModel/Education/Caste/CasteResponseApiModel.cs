/*
 * An id and name pair for a caste lookup entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.Caste
{
    public class CasteResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
