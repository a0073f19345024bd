/*
 * Status values for a kitchen order ticket (KOT) as it moves through preparation.
 */
namespace Crystal.Erp.Contracts.Enum.Restaurant;

public class KotStatusType
{
    public const string StatusPreparationStarted = "PreparationStarted";
    public const string StatusReady = "Ready";
    public const string StatusCancelled = "Cancelled";
    public const string StatusPending = "Pending";
}
