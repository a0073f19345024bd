/*
 * Two optional lookup keys for customers, the code and the mobile number, both nullable.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class CustomerFilterApiModel
{
    public string? CustomerCode { get; set; }
    public string? MobileNumber { get; set; }
}
