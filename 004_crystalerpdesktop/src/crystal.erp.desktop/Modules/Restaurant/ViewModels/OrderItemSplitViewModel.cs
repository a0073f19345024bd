/*
 * Plain data for one split of an order item: its id, quantity and remarks.
 */
namespace crystal.erp.desktop.Modules.Restaurant.ViewModels;

public class OrderItemSplitViewModel
{
    public string Guid { get; set; }
    public decimal Quantity { get; set; }
    public string Remarks { get; set; }
}
