/*
 * Request body for paying a vendor.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.VendorPayment;

public class VendorPaymentCreateRequestApiModel
{
    /// <summary>
    /// A single method key and a paid amount are sent, with a discount that defaults to zero and a
    /// date given either as a string or as a date-only value.
    /// </summary>
    public long VendorId { get; set; }
    public decimal Discount { get; set; } = decimal.Zero;
    public string? AdOrBsChooser { get; set; }
    /// <summary>
    /// Uses DateOnly rather than the DateTime of the other transaction models, so no time part is
    /// carried.
    /// </summary>
    public DateOnly? EnTransactionDate { get; set; }
    public string? NpTransactionDate { get; set; }
    public long PaymentMethodId { get; set; } = 0;
    public decimal PaidAmount { get; set; } = 0;
}
