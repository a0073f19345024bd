/*
 * Optional customer search criteria. Every member is nullable, so a caller can set any subset of
 * them. ZeroDueCustomer is a string, not a bool.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class FilterCustomerWebApiModel
{
    public long? BranchId { get; set; }
    public long? CustomerGroupId { get; set; }
    public string? CustomerCode { get; set; }
    public string? FullName { get; set; }
    public string? PanNumber { get; set; }
    public string? MobileNumber { get; set; }
    public string? ZeroDueCustomer { get; set; }
}
