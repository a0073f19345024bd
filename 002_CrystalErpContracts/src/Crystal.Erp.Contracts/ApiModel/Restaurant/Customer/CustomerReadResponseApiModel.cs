/*
 * A short customer row for lists: code, name, mobile, group, due limit and balance. BranchId is
 * non-nullable here, while CustomerGroupId stays nullable, as in the full profile.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class CustomerReadResponseApiModel
{
    public long CustomerId { get; set; }
    public string? CustomerCode { get; set; }
    public string? Name { get; set; }
    public string? MobileNumber { get; set; }
    public string? CustomerGroupName { get; set; }
    public decimal DueLimit { get; set; }
    public decimal Balance { get; set; }
    public long BranchId { get; set; }
    public long? CustomerGroupId { get; set; }
}
