/*
 * An id and name pair for a house lookup entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education.House
{
    public class HouseResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }

    }
}
