/*
 * Holds an optional email, mobile number and customer name, alongside a non-nullable BranchId that
 * is 0 when not set.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;

public class InvoiceEmailRequestApiModel
{
    public string? Email { get; set; }
    public string? MobileNumber { get; set; }
    public string? CustomerName { get; set; }
    public long BranchId { get; set; }
}
