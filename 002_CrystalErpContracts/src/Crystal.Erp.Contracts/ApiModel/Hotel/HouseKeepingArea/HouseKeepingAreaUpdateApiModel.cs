/*
 * A housekeeping area update with an Id. It repeats Code and Description rather than inheriting
 * them.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingArea
{
    public class HouseKeepingAreaUpdateApiModel
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
