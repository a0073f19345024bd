/*
 * Update request: every create field, including the required OpeningBalanceType, plus the
 * CustomerId being updated.
 */
using System.Text.Json.Serialization;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;

public class RestaurantCustomerUpdateRequestApiModel:RestaurantCustomerCreateRequestApiModel
{
    public long CustomerId { get; set; }
}
