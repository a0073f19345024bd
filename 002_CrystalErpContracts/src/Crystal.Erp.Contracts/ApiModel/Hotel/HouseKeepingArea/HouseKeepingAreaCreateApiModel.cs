/*
 * Code and description for a new housekeeping area.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingArea
{
    public class HouseKeepingAreaCreateApiModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
