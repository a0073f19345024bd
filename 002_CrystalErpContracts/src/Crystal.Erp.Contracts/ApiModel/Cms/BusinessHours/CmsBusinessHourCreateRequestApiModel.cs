/*
 * One business-hours entry: a day group label, opening and closing times held as strings, and an
 * integer display order.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.BusinessHours;

public class CmsBusinessHourCreateRequestApiModel
{
    public string DayGroup { get; set; } = null!;
    public string OpenTime { get; set; } = null!;
    public string CloseTime { get; set; } = null!;
    public int DisplayOrder { get; set; }
}
