/*
 * Returns a business-hours entry with its id and status; the string properties have no
 * initializer, so each stays null until set.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.BusinessHours;

public class CmsBusinessHourResponseApiModel
{
    public long Id { get; set; }
    public string DayGroup { get; set; }
    public string OpenTime { get; set; }
    public string CloseTime { get; set; }
    public int DisplayOrder { get; set; }
    public string Status { get; set; }
}
