/*
 * Status values for a single order item, including the approval step before a cancellation takes
 * effect.
 */
namespace Crystal.Erp.Contracts.Enum.Restaurant;
public class OrderItemStatusType
{
    /// <summary>
    /// PreparationStarted, Ready and Cancelled match the KotStatusType strings exactly.
    /// </summary>
    public const string StatusReceived = "Received";
    public const string StatusPreparationStarted = "PreparationStarted";
    public const string StatusReady = "Ready";
    public const string StatusDelivered = "Delivered";
    public const string StatusCancelled = "Cancelled";
    public const string StatusCancelApprovalPending = "CancelApprovalPending";
}
