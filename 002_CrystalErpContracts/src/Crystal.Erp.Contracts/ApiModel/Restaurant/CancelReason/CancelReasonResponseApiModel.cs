/*
 * Returns a cancel reason with a name, an optional description and an unsigned Position, which
 * cannot be negative.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason;

public class CancelReasonResponseApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
    public ulong Position { get; set; }
    public string? Description { get; set; }
}
