/*
 * Describes one item row on a Kot: the ordered menu item, the user who took it, its rate, amount,
 * status and remarks, and its server and client creation times.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Kot;

public class RestaurantKotItemResponseApiModel
{
    public long OrderItemId { get; set; }
    /// <summary>
    /// Quantity is decimal, so fractional portions can be carried.
    /// </summary>
    public decimal Quantity { get; set; }
    public long TakenByUserId { get; set; }
    public string TakenByUserName { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
    public long MenuItemId { get; set; }
    public long BranchMenuItemId { get; set; }
    public string MenuItemCourseName { get; set; }
    public string RestaurantSectionName { get; set; }
    public bool IsComplementary { get; set; }
    public string MenuItemName { get; set; }
    public string MenuGroup { get; set; }
    public string Status { get; set; }
    public string Remarks { get; set; }
    public DateTime OrderCreatedOn { get; set; }
    /// <summary>
    /// The client-side time is kept beside OrderCreatedOn, so the two clocks can be compared.
    /// </summary>
    public DateTime ClientSideOrderCreatedOn { get; set; }
    public bool IsTransferredItem { get; set; }
    /// <summary>
    /// Nullable, unlike both creation times, so a row may carry no ready time.
    /// </summary>
    public DateTime? OrderReadyOn { get; set; }
}
