/*
 * Holds the SignalR hub route and the method names used when notifying clients of order, kitchen
 * ticket, menu, customer and approval events. Clients match on the string values, so any change to
 * a value must be made on both sides.
 */
namespace Crystal.Erp.Contracts.SignalR;
public class SignalREndPoint
{
    /// <summary>
    /// A relative route with a leading slash.
    /// </summary>
    public const string SignalRHubEndPoint = "/signalRHub";
}

public class SignalRMethods
{
    public const string OrderCreated = "OrderCreated";
    public const string OrderTransferred = "OrderTransferred";
    public const string OrderCheckedOut = "OrderCheckedOut";
    public const string OrderClosed  = "OrderClosed";
    public const string OrderChanged = "OrderChanged";
    public const string KotChanged = "KotChanged"; 
    /// <summary>
    /// The sent value is "CustomerCreated", so clients must listen for that string.
    /// </summary>
    public const string CustomerChanged = "CustomerCreated";
    public const string MenuItemChanged = "MenuItemChanged";
    public const string MenuGroupChanged = "MenuGroupChanged";
    public const string OrderItemCancelled = "OrderItemCancelled";
    public const string OrderItemCancelRequested = "OrderItemCancelRequested";
    public const string OrderItemCancelApproved = "OrderItemCancelApproved";
    public const string OrderItemCancelRejected = "OrderItemCancelRejected";
    public const string NonChargeableCheckoutUpdateRequested = "NonChargeableCheckoutUpdateRequested";
    public const string NonChargeableCheckoutApproved = "NonChargeableCheckoutApproved";
    public const string NonChargeableCheckoutRejected = "NonChargeableCheckoutRejected";
}
