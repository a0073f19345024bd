/*
 * Minimal table group reference carrying only its id and name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.TableGroup
{
    public class TableGroupResponseApiModel
    {
        public long TableGroupId { get; set; }
        public string Name { get; set; }

    }
}
