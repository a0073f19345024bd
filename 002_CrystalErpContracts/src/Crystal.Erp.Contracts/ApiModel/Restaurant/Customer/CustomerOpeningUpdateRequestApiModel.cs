/*
 * Carries a customer id with the new opening balance and type to set. It has the same shape as
 * VendorOpeningUpdateRequestApiModel, with CustomerId in place of VendorId.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class CustomerOpeningUpdateRequestApiModel
{
    public long CustomerId { get; set; }
    public decimal OpeningBalance { get; set; }
    public string OpeningBalanceType { get; set; }
}
