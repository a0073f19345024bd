/*
 * Same fields as the business-hour create body plus the Id of the entry to update, with times
 * still kept as strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.BusinessHours;

public class CmsBusinessHourUpdateRequestApiModel
{

    public long Id { get; set; }
    public string DayGroup { get; set; } = null!;
    public string OpenTime { get; set; } = null!;
    public string CloseTime { get; set; } = null!;
    public int DisplayOrder { get; set; }
}
