namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

/// <summary>
/// Amount comes from the sender and is not derived from Quantity and Rate.
/// </summary>
public class OrderSlipItemResponseApiModel
{
    public string MenuItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
}
