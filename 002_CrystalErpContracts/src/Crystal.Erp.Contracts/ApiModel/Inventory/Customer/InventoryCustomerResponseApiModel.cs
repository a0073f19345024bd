/*
 * Response entry that gives a customer's key and name, as used for pick lists.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Customer;

public class InventoryCustomerResponseApiModel
{
    public long Id { get; set; }
    public string? Name { get; set; }
}
