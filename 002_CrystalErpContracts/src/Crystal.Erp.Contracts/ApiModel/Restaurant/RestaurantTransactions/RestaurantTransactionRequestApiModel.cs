/*
 * Filter for restaurant transactions by branch, customer, optional string date bounds and voucher
 * type.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantTransactions;

public class RestaurantTransactionRequestApiModel
{
    public long BranchId { get; set; }
    public long CustomerId { get; set; }
    public string? FromDate { get; set; }
    public string? ToDate { get; set; }
    public string VoucherType { get; set; }
}
