/*
 * An id and name pair for one entry in a level list.
 */
namespace Crystal.Erp.Contracts.ApiModel.Education
{
    public class LevelListResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
