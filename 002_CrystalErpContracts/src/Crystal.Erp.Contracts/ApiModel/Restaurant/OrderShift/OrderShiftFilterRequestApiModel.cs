/*
 * All five shift filters are nullable; the dates stay strings, and two property names start
 * lowercase.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.OrderShift;

public class OrderShiftFilterRequestApiModel
{
    public string? status { get; set; }
    public string? FromDate { get; set; }
    public string? ToDate { get; set; }
    public long? userId { get; set; }
    public long? BranchId { get; set; }
}
