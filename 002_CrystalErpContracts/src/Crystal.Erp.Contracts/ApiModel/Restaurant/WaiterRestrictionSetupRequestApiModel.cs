/*
 * Request carrying a waiter restriction status as a single string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant;

public class WaiterRestrictionSetupRequestApiModel
{
    public string RestrictionStatus { get; set; }
}
