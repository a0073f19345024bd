/*
 * One line of a voucher to create: the stock item and unit, the quantity and rate, tax and
 * amounts, an optional sales price and an optional expiry date.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.Voucher;

public class VoucherItemCreateRequestApiModel
{
    public long StockSkuId { get; set; }
    public long UnitId { get; set; }
    public decimal MainQty { get; set; }
    public decimal Rate { get; set; }
    /// <summary>
    /// TaxRate is a whole number (long), while TaxAmount and Amount are decimals.
    /// </summary>
    public long TaxRate { get; set; }
    public decimal TaxAmount { get; set; }
    public decimal Amount { get; set; }
    public decimal RemainingBaseQuantity { get; set; }
    public decimal? SalesPrice { get; set; }
    public string? AdOrBsChooser { get; set; }
    /// <summary>
    /// As with the voucher header, both expiry dates are nullable strings beside AdOrBsChooser, and
    /// none of them is checked here.
    /// </summary>
    public string? NpExpiryDate { get; set; }
    public string? EnExpiryDate { get; set; }
}
