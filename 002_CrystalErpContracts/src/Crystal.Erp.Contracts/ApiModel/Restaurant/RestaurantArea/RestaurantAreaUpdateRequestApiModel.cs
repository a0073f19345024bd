/*
 * Update request for a restaurant area, identified by Guid rather than a numeric id; Description
 * is optional.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantArea;

public class RestaurantAreaUpdateRequestApiModel
{
    public Guid Guid { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
}
