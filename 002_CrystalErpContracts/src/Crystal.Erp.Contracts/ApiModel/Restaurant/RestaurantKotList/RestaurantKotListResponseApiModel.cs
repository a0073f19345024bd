/*
 * One row of a KOT list: the KotNo and order id, section and table names, two print flags, and the
 * creator and taker names. Creation time arrives as preformatted strings, and every member is
 * virtual so a subclass can override it.
 */
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantKotList;

public class RestaurantKotListResponseApiModel
{
    public virtual long KotNo { get; set; }
    public virtual long OrderId { get; set; }
    public virtual string Section { get; set; }
    public virtual string TableName { get; set; }
    public virtual bool IsKotPrinted { get; set; }
    public virtual bool IsCancelKotPrinted { get; set; }
    public virtual string CreatedBy { get; set; }
    public virtual string CreatedOn { get; set; }
    public virtual string CreatedOnTimeSpan { get; set; }
    public virtual string TakenBy { get; set; }
}
