/*
 * Response echoing the attached customer; CustomerId is nullable, so it may be absent.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

public class AttachCustomerToOrderResponseApiModel
{
    public long? CustomerId { get; set; }
}
