/*
 * Groups one month's daily sales points; GraphData starts null, not empty, unless a caller sets
 * it.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.Dashboard;

public class GraphDataItem
{
    public int Day { get; set; }
    public decimal Sales { get; set; }
}

public class GraphDataResponseApiModel
{
    public string Month { get; set; }
    public List<GraphDataItem> GraphData { get; set; }
}
