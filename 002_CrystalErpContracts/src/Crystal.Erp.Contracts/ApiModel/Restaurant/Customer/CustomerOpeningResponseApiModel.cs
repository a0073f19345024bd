/*
 * Returns a customer's opening balance with its type as text. The update request in this namespace
 * carries the same id, balance and type.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer;

public class CustomerOpeningResponseApiModel
{
    public long CustomerId { get; set; }
    public string CustomerName { get; set; }
    public decimal OpeningBalance { get; set; }
    public string OpeningBalanceType { get; set; }
}
